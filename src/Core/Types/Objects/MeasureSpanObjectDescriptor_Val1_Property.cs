/*
 * Describes MeasureSpan.Val1 as a nullable long, settable and inherited, with true as the last
 * base argument. Its setter accepts any value and falls back to null rather than throwing.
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
    public class MeasureSpanObjectDescriptor_Val1_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Val1" property.</summary>
        public MeasureSpanObjectDescriptor_Val1_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Val1",
                "val1",
                typeof(long?),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A wrong object type fails here with a NullReferenceException naming that type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Val1;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // as long? keeps only a boxed long: 9L stores 9, but a boxed int 9 or uint 9U silently
            // stores null, as does null.
            that.Val1 = val as long?;
        }
    }
}
