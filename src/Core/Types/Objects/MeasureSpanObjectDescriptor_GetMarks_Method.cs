/*
 * Holds two descriptors. MeasureObjectDescriptor_GetMarks_Method exposes Measure.GetMarks as a
 * Query that takes no parameters, is typed as returning Mark[], and carries the single group
 * "Score" in the set labelled output groups. MeasureSpanObjectDescriptor describes MeasureSpan
 * under the name "MeasureSpan" with the input type "MeasureSpanInput". Its constructor builds one
 * property descriptor per member and hands each to LoadProperty, all sharing the typeMap it
 * received. The property descriptors only cast the object and read or write one member; this
 * constructor is where they are gathered into the type.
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
    using Veldetro.Core.Songs.Scores;    // Mark

    /// <summary>Generated for instance methods on type "Measure".</summary>
    
    public class MeasureObjectDescriptor_GetMarks_Method : IZ.Core.Api.Types.ZMethodDescriptor {
        /// <summary>Generated constructor for instance methods on type "Measure".</summary>
        public MeasureObjectDescriptor_GetMarks_Method(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "GetMarks",
                IZ.Core.Api.ApiExecutionType.Query,
                new List<IZ.Core.Api.Types.ZParameterDescriptor> {
                    
                },
                typeof(Veldetro.Core.Songs.Scores.Mark[]),
                new HashSet<string> {
                    // Output groups.
                    "Score",
                },
                null
                ,
                false
            ) { }

        /// <summary>
        /// Neither context nor args is read. GetMarks takes no parameters, so any arguments passed
        /// in are ignored and the result depends only on o.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) {
            // This cast targets Measure, the type the method belongs to, not the MeasureSpan the
            // property descriptors use. An object that is not a Measure ends in a
            // NullReferenceException naming its type.
            var that = (o as Veldetro.Core.Songs.Scores.Measure) 
                ?? throw new NullReferenceException($"{o.GetType()} is not a Measure");
            
            
            // Invoke the user method and return its result.
            return that.GetMarks();
        }
    }
    
    /// <summary>Generated for object type "MeasureSpan".</summary>
    
    public class MeasureSpanObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        /// <summary>Generated constructor for object type "MeasureSpan".</summary>
        public MeasureSpanObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(
                typeMap,
                "MeasureSpan",
                "MeasureSpanInput",   // Input type.
                typeof(Veldetro.Core.Songs.Scores.Spans.MeasureSpan),
                false,
                false, (byte)0
            ) {
            // Load properties.
            LoadProperty(new MeasureSpanObjectDescriptor_StyleType_Property(typeMap));
            // Each descriptor is built with the same typeMap and loaded in the written order.
            // TypeName follows StyleType, which comes first and is the only property in this set
            // that does not set IsInherited.
            LoadProperty(new MeasureSpanObjectDescriptor_TypeName_Property(typeMap));
            // Discriminator, like ScorePartId, ScorePartScoreId, ScorePart, ScorePartScore and
            // StaffIds, stores values through ZTypeDescriptor.RequireReference instead of an as
            // cast.
            LoadProperty(new MeasureSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Staves_Property(typeMap));
            // BeatNumber and BeatDuration are both long with a 0L default. Their setters turn null
            // into 0 and throw on a boxed int.
            LoadProperty(new MeasureSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Number_Property(typeMap));
            // Flags is settable but output-ignored, and its setter falls back to SpanFlag.None
            // when given null.
            LoadProperty(new MeasureSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_StopId_Property(typeMap));
            // DisplayText and FontFace, like TypeName above, have no SetValue override and are
            // marked both input-ignored and output-ignored.
            LoadProperty(new MeasureSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Id_Property(typeMap));
            // ScorePartId and ScorePartScoreId, loaded two lines down, are the only properties
            // here built with a non-empty set, holding "Full".
            LoadProperty(new MeasureSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new MeasureSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
}
