/*
 * Describes the SpanFlag enum MeasureSpan.Flags. The property is settable and inherited but marked
 * output-ignored. The base receives null as its default, while the setter falls back to
 * SpanFlag.None when given null.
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
    public class MeasureSpanObjectDescriptor_Flags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Flags" property.</summary>
        public MeasureSpanObjectDescriptor_Flags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Flags",
                "flags",
                typeof(Veldetro.Core.Songs.Scores.Spans.SpanFlag),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // Flags is excluded from output but not from input, so it can still be written through
            // SetValue.
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The as cast yields null for any non-span object, and the throw then turns that into
            // a NullReferenceException naming the type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Flags;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // A null val becomes SpanFlag.None before the unboxing cast, so clearing the value
            // resets every flag instead of throwing. A boxed value of an unrelated type throws
            // InvalidCastException.
            that.Flags = (Veldetro.Core.Songs.Scores.Spans.SpanFlag) (val ?? Veldetro.Core.Songs.Scores.Spans.SpanFlag.None);
        }
    }
}
