/*
 * Describes the long BeatDuration of a ScoreChunk as a settable type-map property with a base
 * default of 0L. Both get and set cast the target to ScoreChunk.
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
    public class ScoreChunkObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", "beatDuration", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).BeatDuration; }
        /// <summary>
        /// Null is stored as 0L. A boxed int such as 480 is not a long, so it fails the unboxing
        /// cast.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).BeatDuration = (long)(val ?? 0L); }
    }
}
