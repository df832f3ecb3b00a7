/*
 * Exposes TransposeSpan.Number, a uint?, as a settable, inherited property. Its base call passes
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
    public class TransposeSpanObjectDescriptor_Number_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Number_Property(IZTypeMap typeMap)
            : base(typeMap, "Number", "number",
                typeof(uint?),
                null,
                new HashSet<string>(),
                null,
                true   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Number;
        /// <summary>
        /// The as-cast never throws. A boxed uint 7u gives 7, while null, a boxed int 7 or any
        /// other type all give null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Number = val as uint?;
    }
}
