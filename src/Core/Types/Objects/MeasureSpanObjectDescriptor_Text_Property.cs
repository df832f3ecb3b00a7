/*
 * Maps the string MeasureSpan.Text to a settable, inherited descriptor with true as the last base
 * argument. Its setter stores null for any value that is not a string instead of throwing.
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
    public class MeasureSpanObjectDescriptor_Text_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Text" property.</summary>
        public MeasureSpanObjectDescriptor_Text_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Text",
                "text",
                typeof(string),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A value of the wrong type is rejected here with a NullReferenceException that names
            // that type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Text;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The as cast keeps strings and turns everything else into null: "Fine" is stored,
            // while null or a boxed int 0 clears Text.
            that.Text = val as string;
        }
    }
}
