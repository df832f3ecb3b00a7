/*
 * Describes the int NoteCount of a ScoreChunk as a getter-only type-map property with a base
 * default of 0, ignored for input and output.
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
    public class ScoreChunkObjectDescriptor_NoteCount_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof(int), 0, new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored  = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Only the getter is overridden. A target that is not a ScoreChunk throws
        /// NullReferenceException naming its type.
        /// </summary>
        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).NoteCount; }
    }
}
