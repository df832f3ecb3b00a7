/*
 * Describes the MeasureStyleType member MeasureSpan.StyleType. It is settable and output-ignored,
 * and it is the only descriptor in this set that does not set IsInherited. The base default is
 * null, while the setter substitutes MeasureStyleType.MultipleRest for null.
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
    using Veldetro.Core.Songs.Scores.Spans;    // MeasureStyleType

    public class MeasureSpanObjectDescriptor_StyleType_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "StyleType" property.</summary>
        public MeasureSpanObjectDescriptor_StyleType_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "StyleType",
                "styleType",
                typeof(Veldetro.Core.Songs.Scores.Spans.MeasureStyleType),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // Only IsOutputIgnored and IsSettable are set; IsInherited is left unassigned here,
            // unlike the other MeasureSpan descriptors.
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o) {
            // Handing in anything but a MeasureSpan leads to a NullReferenceException naming that
            // object's type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.StyleType;
        }
        
        public override void SetValue(object o, object val) {
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            // A null val becomes MeasureStyleType.MultipleRest before unboxing, so clearing the
            // value selects that style rather than throwing. A boxed value of an unrelated type
            // throws InvalidCastException.
            that.StyleType = (Veldetro.Core.Songs.Scores.Spans.MeasureStyleType) (val ?? Veldetro.Core.Songs.Scores.Spans.MeasureStyleType.MultipleRest);
        }
    }
}
