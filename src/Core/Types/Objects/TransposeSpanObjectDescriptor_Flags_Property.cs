/*
 * Exposes TransposeSpan.Flags, a SpanFlag, as a settable, inherited property that is ignored for
 * output but not for input.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_Flags_Property(IZTypeMap typeMap)
            : base(typeMap, "Flags", "flags",
                typeof(SpanFlag),
                null,
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Flags;
        /// <summary>
        /// Null is replaced with SpanFlag.None before the cast, so an absent value stores None
        /// instead of throwing. A boxed value of another type still fails the cast.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).Flags = (SpanFlag) (val ?? SpanFlag.None);
    }
}
