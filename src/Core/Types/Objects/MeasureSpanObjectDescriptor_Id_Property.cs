/*
 * Exposes MeasureSpan.Id as a long with a 0L default. It is settable and inherited, and each get
 * or set casts the passed object to a span first.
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
    public class MeasureSpanObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Id" property.</summary>
        public MeasureSpanObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Id",
                "id",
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
            // A non-span object causes a NullReferenceException here, with the actual runtime type
            // in its message.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Id;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Null resets Id to 0. A value such as 42L stores 42, but a boxed int 42 or a string
            // "42" is not converted and throws InvalidCastException on unboxing.
            that.Id = (long) (val ?? 0L);
        }
    }
}
