/*
 * Maps MeasureSpan.FlagVal, an unsigned 64-bit value with a 0UL default, to a settable, inherited
 * descriptor. The getter and setter cast the passed object to a span before touching the field.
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
    public class MeasureSpanObjectDescriptor_FlagVal_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "FlagVal" property.</summary>
        public MeasureSpanObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "FlagVal",
                "flagVal",
                typeof(ulong),
                0UL,
                new HashSet<string>(), 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // An object that is not a MeasureSpan makes this line throw a NullReferenceException
            // that reports its runtime type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.FlagVal;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Null becomes 0UL. Other values must be a boxed ulong: 4UL stores 4, while a boxed
            // long 4L or int 4 fails to unbox and throws InvalidCastException.
            that.FlagVal = (ulong) (val ?? 0UL);
        }
    }
}
