/*
 * Describes MeasureSpan.ScorePartScoreId as a string, settable and inherited, built with the set
 * holding "Full". Its setter uses ZTypeDescriptor.RequireReference rather than an as cast.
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
    public class MeasureSpanObjectDescriptor_ScorePartScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "ScorePartScoreId" property.</summary>
        public MeasureSpanObjectDescriptor_ScorePartScoreId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "ScorePartScoreId",
                "scorePartScoreId",
                typeof(string),
                null,
                new HashSet<string>(){"Full"}, 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The getter fails with a NullReferenceException naming the type when handed anything
            // other than a MeasureSpan.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.ScorePartScoreId;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The value is routed through RequireReference with the label "ScorePartScoreId". A
            // non-string or null input is therefore handled by that helper instead of being stored
            // as null here.
            that.ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
        }
    }
}
