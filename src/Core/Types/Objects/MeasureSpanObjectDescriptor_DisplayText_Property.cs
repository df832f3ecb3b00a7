/*
 * Exposes MeasureSpan.DisplayText as a read-only string: there is no SetValue override, and the
 * property is marked input-ignored and output-ignored but still inherited.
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
    public class MeasureSpanObjectDescriptor_DisplayText_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "DisplayText" property.</summary>
        public MeasureSpanObjectDescriptor_DisplayText_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "DisplayText",
                "displayText",
                typeof(string),
                null,
                new HashSet<string>(), 
                null,
                true
            ) {
            // IsSettable is not assigned here, unlike the writable descriptors in this set, which
            // matches the missing setter override.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The cast throws a NullReferenceException that names the object's type when the
            // object is not a MeasureSpan.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.DisplayText;
        }
    }
}
