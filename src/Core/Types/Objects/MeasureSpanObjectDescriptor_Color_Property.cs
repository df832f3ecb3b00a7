/*
 * Binds the string MeasureSpan.Color to a settable, inherited property descriptor. It passes true
 * as the last base argument, as does every descriptor in this set whose setter uses an as cast.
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
    public class MeasureSpanObjectDescriptor_Color_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Color" property.</summary>
        public MeasureSpanObjectDescriptor_Color_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Color",
                "color",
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
            // A non-span object is reported through the NullReferenceException thrown here, with
            // its type named in the message.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Color;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The as cast never throws: null, or a value that is not a string, such as a boxed int
            // 3, clears Color to null, while "red" is stored as given.
            that.Color = val as string;
        }
    }
}
