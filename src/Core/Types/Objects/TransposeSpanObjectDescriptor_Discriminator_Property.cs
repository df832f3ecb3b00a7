/*
 * Exposes TransposeSpan.Discriminator, a string, as a settable, inherited property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_Discriminator_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// isNonNullable is false here and true for Staves, although both members are strings.
        /// </summary>
        public TransposeSpanObjectDescriptor_Discriminator_Property(IZTypeMap typeMap)
            : base(typeMap, "Discriminator", "discriminator",
                typeof(string),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Discriminator;
        /// <summary>
        /// Staves uses a plain as-cast to string. This setter instead passes the value and the name
        /// "Discriminator" through ZTypeDescriptor.RequireReference&lt;string&gt; and stores the
        /// result.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Discriminator = ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
    }
}
