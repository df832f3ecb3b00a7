/*
 * Exposes MeasureSpan.Staves as a settable, inherited string with no default. Like the other
 * as-cast setters in this set, it passes true as the last base argument and accepts any value
 * without throwing.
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
    public class MeasureSpanObjectDescriptor_Staves_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Staves" property.</summary>
        public MeasureSpanObjectDescriptor_Staves_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Staves",
                "staves",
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
            // A non-span object ends in a NullReferenceException here, naming its runtime type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Staves;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Any value that is not a string, including null or a boxed int 2, makes Staves null;
            // a string such as "1,2" is kept unchanged.
            that.Staves = val as string;
        }
    }
}
