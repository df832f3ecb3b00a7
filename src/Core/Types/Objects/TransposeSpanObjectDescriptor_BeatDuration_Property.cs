/*
 * Exposes TransposeSpan.BeatDuration, a long, as a settable, inherited property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap)
            : base(typeMap, "BeatDuration", "beatDuration",
                typeof(long),
                default(long),
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).BeatDuration;
        /// <summary>
        /// Null is stored as 0, and a boxed 480L is stored as 480. A boxed int 480 fails with
        /// InvalidCastException, because unboxing needs the exact type.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).BeatDuration = (long) (val ?? default(long));
    }
}
