/*
 * Describes the SkillPattern member Pattern of a ScoreChunk as a settable type-map property. Like
 * PatternId, it passes true as the last base argument.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreChunkObjectDescriptor_Pattern_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Pattern_Property(IZTypeMap typeMap) : base(typeMap, "Pattern", "pattern", typeof(SkillPattern), default    , new System.Collections.Generic.HashSet<string>(),  default,  true)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Pattern; }
        /// <summary>
        /// The as-cast stores null for null and for any object that is not a SkillPattern, rather
        /// than throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Pattern = val as SkillPattern; }
    }
}
