/*
 * Describes the IntroMarks list of Mark on a ScoreChunk as a type-map property ignored for input
 * and output, with no settable flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreChunkObjectDescriptor_IntroMarks_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_IntroMarks_Property(IZTypeMap typeMap) : base(typeMap, "IntroMarks", "introMarks", typeof(System.Collections.Generic.List<Mark>), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Unlike Marks, this descriptor sets no child property or delete behavior and has no
        /// SetValue override.
        /// </summary>
        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).IntroMarks; }
    }
}
