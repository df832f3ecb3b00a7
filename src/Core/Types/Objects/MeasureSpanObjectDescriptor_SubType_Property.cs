/*
 * Exposes MeasureSpan.SubType as a uint with a 0U default, settable and inherited. The getter and
 * setter cast the supplied object to a span on every call.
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
    public class MeasureSpanObjectDescriptor_SubType_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "SubType" property.</summary>
        public MeasureSpanObjectDescriptor_SubType_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "SubType",
                "subType",
                typeof(uint),
                0U,
                new HashSet<string>(), 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The as cast combined with the throw reports a non-span object as a
            // NullReferenceException naming its type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.SubType;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Null stores 0. Only a boxed uint unboxes: 2U stores 2, while a boxed int 2 or long
            // 2L throws InvalidCastException.
            that.SubType = (uint) (val ?? 0U);
        }
    }
}
