/*
 * Maps MeasureSpan.Voice as a nullable UInt16 with no default, settable and inherited, with true
 * as the last base argument. The setter stores null for values that are not a boxed ushort.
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
    using System;    // UInt16

    public class MeasureSpanObjectDescriptor_Voice_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Voice" property.</summary>
        public MeasureSpanObjectDescriptor_Voice_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Voice",
                "voice",
                typeof(UInt16?),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A non-span object ends in a NullReferenceException naming its type before Voice is
            // read.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Voice;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The as UInt16? cast needs an exact boxed ushort: (ushort)2 stores 2, but a boxed int
            // 2 silently stores null instead of converting.
            that.Voice = val as UInt16?;
        }
    }
}
