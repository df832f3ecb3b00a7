/*
 * Describes the SegmentId string of a ScoreChunk as a settable type-map property. Unlike
 * PatternId, its last base argument stays default.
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
    public class ScoreChunkObjectDescriptor_SegmentId_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_SegmentId_Property(IZTypeMap typeMap) : base(typeMap, "SegmentId", "segmentId", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).SegmentId; }
        /// <summary>
        /// Writes pass through ZTypeDescriptor.RequireReference labelled "SegmentId", instead of
        /// the as-cast that PatternId uses.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).SegmentId = ZTypeDescriptor.RequireReference<string>(val, "SegmentId"); }
    }
}
