/*
 * Describes MeasureSpan.Discriminator as a string with no default, settable and inherited. Its
 * setter goes through ZTypeDescriptor.RequireReference rather than an as cast, and it passes false
 * as the last base argument.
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
    public class MeasureSpanObjectDescriptor_Discriminator_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "Discriminator" property.</summary>
        public MeasureSpanObjectDescriptor_Discriminator_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "Discriminator",
                "discriminator",
                typeof(string),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // A null o never reaches the getter's return, and a value of another type ends in a
            // NullReferenceException naming that type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.Discriminator;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // The value is passed with the property name to ZTypeDescriptor.RequireReference, so
            // that helper, not a silent as cast, decides what happens with null or non-string
            // input.
            that.Discriminator = ZTypeDescriptor.RequireReference<string>(val, "Discriminator");
        }
    }
}
