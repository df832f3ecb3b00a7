/*
 * Lets the IZ type layer read and write MeasureSpan.BeatDuration as a long. The constructor gives
 * the base a name, a camel-case key, the type and a default of 0L, then marks the property
 * settable and inherited. GetValue and SetValue cast the incoming object to a span on every call.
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
    public class MeasureSpanObjectDescriptor_BeatDuration_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "BeatDuration" property.</summary>
        public MeasureSpanObjectDescriptor_BeatDuration_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "BeatDuration",
                "beatDuration",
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
            // Any object that is not a MeasureSpan fails here with a NullReferenceException whose
            // message names its runtime type, not with an InvalidCastException.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.BeatDuration;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Null stores 0. Any other value must be a boxed long, because unboxing needs the
            // exact type: 8L stores 8, but a boxed int 8 throws InvalidCastException.
            that.BeatDuration = (long) (val ?? 0L);
        }
    }
}
