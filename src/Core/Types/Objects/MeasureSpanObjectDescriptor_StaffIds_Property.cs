/*
 * Describes MeasureSpan.StaffIds as a List<UInt16>, settable and inherited, with no default. The
 * getter returns the span's StaffIds value as it stands, and the setter writes through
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
    using System;    // UInt16

    public class MeasureSpanObjectDescriptor_StaffIds_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "StaffIds" property.</summary>
        public MeasureSpanObjectDescriptor_StaffIds_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "StaffIds",
                "staffIds",
                typeof(List<UInt16>),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // Any non-span object triggers a NullReferenceException here, with its runtime type in
            // the message.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.StaffIds;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // RequireReference is asked for a List<UInt16> named "StaffIds", so the element type
            // is part of what is requested, and null is not passed on through an as cast.
            that.StaffIds = ZTypeDescriptor.RequireReference<List<UInt16>>(val, "StaffIds");
        }
    }
}
