/*
 * Describes the ScoreSegment member Segment of a ScoreChunk as a settable type-map property that
 * is read and written by casting the target to ScoreChunk.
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
    public class ScoreChunkObjectDescriptor_Segment_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Segment_Property(IZTypeMap typeMap) : base(typeMap, "Segment", "segment", typeof(ScoreSegment), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Segment; }
        /// <summary>
        /// The value goes through ZTypeDescriptor.RequireReference as ScoreSegment, labelled
        /// "Segment". Pattern's setter, by contrast, turns null or any other type into null through
        /// an as-cast.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Segment = ZTypeDescriptor.RequireReference<ScoreSegment>(val, "Segment"); }
    }
}
