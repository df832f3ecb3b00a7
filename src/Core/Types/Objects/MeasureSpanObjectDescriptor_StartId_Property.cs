/*
 * Maps the string MeasureSpan.StartId to a settable, inherited descriptor with true as the last
 * base argument. The setter stores null when the value is missing or is not a string.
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
    public class MeasureSpanObjectDescriptor_StartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "StartId" property.</summary>
        public MeasureSpanObjectDescriptor_StartId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "StartId",
                "startId",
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
            // The getter requires a MeasureSpan and otherwise throws a NullReferenceException
            // naming the type it got.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.StartId;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The as cast never throws: "m1" is stored as given, while null or a boxed number such
            // as 7 leaves StartId null.
            that.StartId = val as string;
        }
    }
}
