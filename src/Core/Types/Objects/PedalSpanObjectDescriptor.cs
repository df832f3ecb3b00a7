/*
 * Builds the type-map description of PedalSpan. The constructor hands "PedalSpan",
 * "PedalSpanInput" and the CLR type to the base, then registers one property descriptor for each
 * exposed member. Each descriptor is constructed with this constructor's typeMap. This follows the
 * same pattern as the PdfOffer descriptor, with 32 descriptors here against 13 there.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PedalSpanObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The base receives two names, one for the type and one with an Input suffix, the same
        /// shape PdfOffer uses. The trailing false, false match PdfOffer too.
        /// </summary>
        public PedalSpanObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PedalSpan", "PedalSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.PedalSpan), false, false)
        {
            // Loads thirty-two descriptors in this order, from DisplayText through Context.
            this.LoadProperty(new PedalSpanObjectDescriptor_DisplayText_Property(typeMap));
            // Discriminator, SubType, StaffIds and Staves are settable, while DisplayText is read
            // through GetValue only.
            this.LoadProperty(new PedalSpanObjectDescriptor_Discriminator_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_SubType_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_StaffIds_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Staves_Property(typeMap));
            // BeatNumber and BeatDuration are long values that fall back to 0 when set to null.
            this.LoadProperty(new PedalSpanObjectDescriptor_BeatNumber_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_BeatDuration_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Number_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Flags_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_FlagVal_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Text_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Color_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Voice_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Val1_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Val2_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_StartId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_StopId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_FontFace_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_TypeName_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ScorePartId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ScorePart_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ParentUuid_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Uuid_Property(typeMap));
            // EventProperties, EventTags, Log and Context close the list. These are the same four
            // member names that PdfAttachmentReview exposes.
            this.LoadProperty(new PedalSpanObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new PedalSpanObjectDescriptor_Context_Property(typeMap));
            
        }
    }
}
