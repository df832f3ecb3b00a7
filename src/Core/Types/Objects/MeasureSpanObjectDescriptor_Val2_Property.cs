/*
 * Describes MeasureSpan.Val2 as a nullable long with no default, settable and inherited. Like
 * Val1, its setter uses an as cast, and the base receives true as its last argument.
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
    public class MeasureSpanObjectDescriptor_Val2_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Val2" property.</summary>
        public MeasureSpanObjectDescriptor_Val2_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Val2",
                "val2",
                typeof(long?),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // Passing an object that is not a MeasureSpan throws a NullReferenceException that
            // names its runtime type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Val2;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Only a boxed long survives the as long? cast: -1L stores -1, while a boxed int -1 or
            // a string yields null.
            that.Val2 = val as long?;
        }
    }
}
