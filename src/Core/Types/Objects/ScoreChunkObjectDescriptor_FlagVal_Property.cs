/*
 * Exposes the ulong FlagVal of a ScoreChunk to the type map as a settable property. Unlike Flags,
 * it is not flagged ignored for output.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreChunkObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_FlagVal_Property(IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(ulong), 0ul, new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).FlagVal; }
        /// <summary>
        /// Null stores 0ul. Any non-null value must be a boxed ulong, or unboxing throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).FlagVal = (ulong)(val ?? 0ul); }
    }
}
