/*
 * Gives descriptor access to MeasureSpan.ScorePartScore, typed as Score. The property is marked
 * ignored on input and output, yet remains settable and inherited. Values are written through
 * ZTypeDescriptor.RequireReference with the Score type.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

//
// Generated code for Veldetro.
//
namespace Veldetro.Core.Types.Objects {
    using Veldetro.Core.Songs.Scores;    // Score

    public class MeasureSpanObjectDescriptor_ScorePartScore_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "ScorePartScore" property.</summary>
        public MeasureSpanObjectDescriptor_ScorePartScore_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "ScorePartScore",
                "scorePartScore",
                typeof(Veldetro.Core.Songs.Scores.Score),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // Both ignore flags are set together with IsSettable, so this property can be changed
            // through SetValue even though it is excluded from input and output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A non-span object makes this cast throw a NullReferenceException that names its
            // runtime type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.ScorePartScore;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // RequireReference is asked for a Score under the name "ScorePartScore", so a value of
            // another type is not assigned through an as cast.
            that.ScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }
}
