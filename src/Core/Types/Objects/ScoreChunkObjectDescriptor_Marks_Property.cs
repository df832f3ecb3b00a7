/*
 * Describes the Marks list of a ScoreChunk as a settable type-map property that is ignored for
 * input and output.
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
    public class ScoreChunkObjectDescriptor_Marks_Property : ZPropertyDescriptor
    {
        public ScoreChunkObjectDescriptor_Marks_Property(IZTypeMap typeMap) : base(typeMap, "Marks", "marks", typeof(System.Collections.Generic.List<Mark>), default    , new System.Collections.Generic.HashSet<string>(),  default, default)
        {
            IsInputIgnored      = true;
            IsOutputIgnored     = true;
            IsSettable          = true;
            // ChildPropertyName names "Chunk" and ChildDeleteBehavior is
            // ApiDeleteBehavior.Cascade. IntroMarks holds the same list type but sets neither.
            ChildPropertyName   = "Chunk";
            ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        { return (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Marks; }
        /// <summary>
        /// The new list comes from ZTypeDescriptor.RequireReference with the label "Marks" and is
        /// assigned in place of the chunk's current Marks reference.
        /// </summary>
        public override void SetValue(object o, object val)
        { (o as ScoreChunk ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreChunk")).Marks = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Mark>>(val, "Marks"); }
    }
}
