/*
 * Describes MeasureSpan.StopId as a settable, inherited string. It passes true as the last base
 * argument, and its setter turns anything that is not a string into null.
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
    public class MeasureSpanObjectDescriptor_StopId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "StopId" property.</summary>
        public MeasureSpanObjectDescriptor_StopId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "StopId",
                "stopId",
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
            // The cast to MeasureSpan fails with a NullReferenceException naming the object's type
            // when given something else.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.StopId;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // Using as means a wrong-typed value never throws here: a boxed long 5 clears StopId
            // to null, while "m2" is stored.
            that.StopId = val as string;
        }
    }
}
