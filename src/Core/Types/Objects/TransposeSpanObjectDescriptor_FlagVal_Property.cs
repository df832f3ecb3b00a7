/*
 * Exposes TransposeSpan.FlagVal, a ulong, as a settable, inherited property. It sits beside the
 * SpanFlag-typed Flags property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_FlagVal_Property(IZTypeMap typeMap)
            : base(typeMap, "FlagVal", "flagVal",
                typeof(ulong),
                default(ulong),
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).FlagVal;
        /// <summary>
        /// Null becomes 0UL. Only a boxed ulong unboxes, so a boxed int or long such as 4 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).FlagVal = (ulong) (val ?? default(ulong));
    }
}
