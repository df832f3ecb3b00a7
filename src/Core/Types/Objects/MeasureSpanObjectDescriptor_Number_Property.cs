/*
 * Describes MeasureSpan.Number as a nullable UInt32 with no default. It passes true as the last
 * base argument and is settable and inherited. The setter never throws on the value itself.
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
    using System;    // UInt32

    public class MeasureSpanObjectDescriptor_Number_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Number" property.</summary>
        public MeasureSpanObjectDescriptor_Number_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Number",
                "number",
                typeof(UInt32?),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The as cast and throw report any non-span object as a NullReferenceException naming
            // its type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Number;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The as UInt32? cast keeps only a boxed uint or null: 12U stores 12, while a boxed
            // int 12 or long 12L silently stores null instead of failing.
            that.Number = val as UInt32?;
        }
    }
}
