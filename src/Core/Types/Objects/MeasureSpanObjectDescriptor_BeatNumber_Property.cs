/*
 * A descriptor for MeasureSpan.BeatNumber as a long, with 0L passed to the base as the default.
 * The getter and setter take the span as a plain object and cast it on each call.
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
    public class MeasureSpanObjectDescriptor_BeatNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "BeatNumber" property.</summary>
        public MeasureSpanObjectDescriptor_BeatNumber_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "BeatNumber",
                "beatNumber",
                typeof(long),
                0L,
                new HashSet<string>(), 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // With the as cast and the throw, a wrong object type surfaces as a
            // NullReferenceException, with the offending type in the message.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.BeatNumber;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // A null val is replaced by 0L before unboxing. A boxed int or ulong is not converted
            // and throws InvalidCastException, so callers must hand over a long, for example 3L to
            // store 3.
            that.BeatNumber = (long) (val ?? 0L);
        }
    }
}
