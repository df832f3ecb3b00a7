/*
 * Read-only access to MeasureSpan.FontFace, typed as EngravingFontFace from the engraving
 * utilities. No setter is defined, and the property is ignored on input and output while staying
 * inherited.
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
    using Veldetro.Core.Engraving.Engravings.Utils;    // EngravingFontFace

    public class MeasureSpanObjectDescriptor_FontFace_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "FontFace" property.</summary>
        public MeasureSpanObjectDescriptor_FontFace_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "FontFace",
                "fontFace",
                typeof(EngravingFontFace),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // Both ignore flags are set and IsSettable is not, matching the absence of a SetValue
            // override.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // Passing anything other than a MeasureSpan ends in a NullReferenceException that
            // names the object's type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.FontFace;
        }
    }
}
