/*
 * Exposes TransposeSpan.TranspositionChange, a Transposition, as a settable property that is
 * ignored for input and output. Unlike the Discriminator through FlagVal descriptors, it does not
 * set IsInherited.
 */
using System;
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor_TranspositionChange_Property : ZPropertyDescriptor
    {
        public TransposeSpanObjectDescriptor_TranspositionChange_Property(IZTypeMap typeMap)
            : base(typeMap, "TranspositionChange", "transpositionChange",
                typeof(Transposition),
                null,
                new HashSet<string>(),
                null,
                true   // isNonNullable
                )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).TranspositionChange;
        /// <summary>
        /// Any value that is not a Transposition, null included, becomes null through the as-cast
        /// and is stored without an exception.
        /// </summary>
        public override void SetValue(object o, object val) => (o as TransposeSpan ?? throw new NullReferenceException($"{o.GetType()} is not a TransposeSpan")).TranspositionChange = val as Transposition;
    }
}
