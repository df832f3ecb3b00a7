/*
 * Describes the PatternId string of a ScoreChunk as a settable type-map property whose last base
 * argument is true and whose setter allows null.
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
    public class ScoreChunkObjectDescriptor_PatternId_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_PatternId_Property(IZTypeMap typeMap) : base(typeMap, "PatternId", "patternId", typeof(string), default    , new System.Collections.Generic.HashSet<string>(),  default,  true)
        { IsSettable = true; }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PatternId; }
        /// <summary>
        /// The as-cast yields null both for null and for a non-string, so a value of the wrong type
        /// clears PatternId without an error.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).PatternId = val as string; }
    }
}
