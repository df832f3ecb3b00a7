/*
 * Exposes TransposeSpan.BeatNumber, a long, as a settable, inherited property, built the same way
 * as BeatDuration.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// default(long), that is 0, is passed as the fourth base argument, the same value SetValue
        /// writes for null.
        /// </summary>
        public TransposeSpanObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap)
            : base(typeMap, "BeatNumber", "beatNumber",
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

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).BeatNumber;
        /// <summary>
        /// Unboxing requires a boxed long: 12L gives 12 and null gives 0, while a boxed int 12
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).BeatNumber = (long) (val ?? default(long));
    }
}
