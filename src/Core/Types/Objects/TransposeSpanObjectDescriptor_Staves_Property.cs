/*
 * Exposes TransposeSpan.Staves, a string, as a settable, inherited property. Its base call passes
 * true for isNonNullable.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_Staves_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Staves_Property(IZTypeMap typeMap)
            : base(typeMap, "Staves", "staves",
                typeof(string),
                null,
                new HashSet<string>(),
                null,
                true   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Staves;
        /// <summary>
        /// The as-cast turns any non-string value, such as a boxed number, into null. That null is
        /// then stored without an exception.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Staves = val as string;
    }
}
