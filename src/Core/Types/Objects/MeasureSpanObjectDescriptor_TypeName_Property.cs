/*
 * Read-only exposure of the string MeasureSpan.TypeName. There is no setter, and the property is
 * marked input-ignored and output-ignored while remaining inherited.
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
    public class MeasureSpanObjectDescriptor_TypeName_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        /// <summary>Generated constructor for the "TypeName" property.</summary>
        public MeasureSpanObjectDescriptor_TypeName_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "TypeName",
                "typeName",
                typeof(string),
                null,
                new HashSet<string>(), 
                null,
                false
            ) {
            // IsSettable is never assigned for this property, matching the lack of a SetValue
            // override.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) {
            // The getter accepts only a MeasureSpan; anything else produces a
            // NullReferenceException naming the object's type.
            var that = (o as Veldetro.Core.Songs.Scores.Spans.MeasureSpan)
                ?? throw new NullReferenceException($"{o.GetType()} is not a MeasureSpan");
            
            return that.TypeName;
        }
    }
}
