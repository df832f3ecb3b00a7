/*
 * Exposes TransposeSpan.SubType, a uint, as a settable, inherited property.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_SubType_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_SubType_Property(IZTypeMap typeMap)
            : base(typeMap, "SubType", "subType",
                typeof(uint),
                default(uint),
                new HashSet<string>(),
                null,
                false   // isNonNullable
                )
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).SubType;
        /// <summary>
        /// Null stores 0u and a boxed 2u stores 2. A boxed int 2 fails the unboxing cast with
        /// InvalidCastException, unlike the as-cast used for Number.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).SubType = (uint) (val ?? default(uint));
    }
}
