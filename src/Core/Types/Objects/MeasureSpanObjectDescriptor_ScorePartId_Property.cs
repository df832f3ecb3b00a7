/*
 * Describes MeasureSpan.ScorePartId as a string, settable and inherited. It is built with a set
 * holding "Full", unlike most descriptors here, and writes through
 * ZTypeDescriptor.RequireReference.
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
    public class MeasureSpanObjectDescriptor_ScorePartId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "ScorePartId" property.</summary>
        public MeasureSpanObjectDescriptor_ScorePartId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "ScorePartId",
                "scorePartId",
                typeof(string),
                null,
                new HashSet<string>(){"Full"}, 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // An object that is not a MeasureSpan leads to a NullReferenceException naming its
            // type, before any property is read.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.ScorePartId;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // RequireReference receives the value with the name "ScorePartId", so its handling of
            // null or non-string input applies here, not the silent null of an as cast.
            that.ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
        }
    }
}
