/*
 * Builds the type descriptor for TransposeSpan, with "TransposeSpanInput" as its second name. It
 * passes false for isInterface, then false and 0, the same shape as the TrackingPreference
 * descriptor. The constructor hands one type map to 33 property descriptors through LoadProperty,
 * one per member. Each loaded descriptor supplies a member's CLR type and a GetValue reader, and
 * the settable ones also supply a SetValue writer. Settable members differ in how they turn a raw
 * object into the member's type: default fallback on null, RequireReference, or a plain as-cast.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Types;

namespace Veldetro.Core.Types.Objects
{
    public class TransposeSpanObjectDescriptor : ZObjectDescriptor
    {
        public TransposeSpanObjectDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "TransposeSpan", "TransposeSpanInput",
                typeof(TransposeSpan),
                false,  // isInterface
                false,
                0
                )
        {
            // TranspositionChange is loaded first and is input- and output-ignored. Unlike the
            // Discriminator through FlagVal descriptors that follow, it does not set IsInherited.
            LoadProperty(new TransposeSpanObjectDescriptor_TranspositionChange_Property(typeMap));
            // Discriminator through FlagVal all set IsSettable and IsInherited. Of these, only
            // Flags is also output-ignored.
            LoadProperty(new TransposeSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Number_Property(typeMap));
            // Flags and FlagVal are separate members. Flags holds a SpanFlag that falls back to
            // SpanFlag.None on null, and FlagVal holds a ulong that falls back to 0.
            LoadProperty(new TransposeSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_ItemId_Property(typeMap));
            // Uuid, EventProperties, EventTags, Log and Context close the list, the same trailing
            // group the TrackingPreference descriptor loads.
            LoadProperty(new TransposeSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TransposeSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
}
