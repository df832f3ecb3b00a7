/*
 * Exposes MeasureSpan.ScorePart, typed as ScorePart. It is excluded from input and output but
 * still settable and inherited, and its setter passes values through
 * ZTypeDescriptor.RequireReference with the ScorePart type.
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
    using Veldetro.Core.Songs.Scores;    // ScorePart

    public class MeasureSpanObjectDescriptor_ScorePart_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "ScorePart" property.</summary>
        public MeasureSpanObjectDescriptor_ScorePart_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "ScorePart",
                "scorePart",
                typeof(Veldetro.Core.Songs.Scores.ScorePart),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // IsInputIgnored and IsOutputIgnored sit alongside IsSettable, so SetValue stays
            // usable for this reference even though it is left out of input and output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A wrong object type surfaces as a NullReferenceException carrying the type name.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.ScorePart;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The value goes to RequireReference as a ScorePart labelled "ScorePart", so null or
            // mistyped input is handled there rather than stored silently.
            that.ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }
}
