/*
 * Describes the ChunkFlags member Flags of a ScoreChunk as a settable type-map property that is
 * ignored for output. FlagVal, a separate ulong, is not ignored.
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
    public class ScoreChunkObjectDescriptor_Flags_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Flags_Property(IZTypeMap typeMap) : base(typeMap, "Flags", "flags", typeof(ChunkFlags), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsOutputIgnored = true;
            IsSettable      = true;
        }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Flags; }
        /// <summary>
        /// A null val stores ChunkFlags.None. A non-null val must unbox to ChunkFlags.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Flags = (ChunkFlags)(val ?? ChunkFlags.None); }
    }
}
