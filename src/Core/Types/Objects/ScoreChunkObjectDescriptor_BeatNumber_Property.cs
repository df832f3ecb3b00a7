/*
 * Maps the long BeatNumber of a ScoreChunk into the type map as a settable property whose base
 * default is 0L.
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
    public class ScoreChunkObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", "beatNumber", typeof(long), 0L, new System.Collections.Generic.HashSet<string>(),  default, default)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).BeatNumber; }
        /// <summary>
        /// Null writes 0L. Any other value must already be a boxed long, since unboxing does not
        /// widen an int or convert a double.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).BeatNumber = (long)(val ?? 0L); }
    }
}
