/*
 * Describes the SlipSpan score type to the Z type map and wires up its property descriptors. The
 * constructor passes "SlipSpan" and "SlipSpanInput" as its two names. It then builds one new
 * descriptor per SlipSpan member and hands each to LoadProperty in a fixed sequence. The Slip
 * descriptor defined here reads the span's SlipType and writes it back, turning a null input into
 * SlipType.Unknown.
 */
namespace Veldetro.Core.Types.Objects
{
    public class SlipSpanObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// Unlike the Single and SkillLevel descriptors, the second name differs from the first,
        /// and the sixth argument is false.
        /// </summary>
        public SlipSpanObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SlipSpan", "SlipSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.SlipSpan), false, false, (byte)0)
        {
            // Thirty-four descriptors are loaded, each a new instance built with the same typeMap,
            // so no property descriptor object is shared between two SlipSpanObjectDescriptor
            // instances.
            LoadProperty(new SlipSpanObjectDescriptor_Slip_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_StaffId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new SlipSpanObjectDescriptor_Context_Property(typeMap));
        }

    }

    /// <summary>
    /// Slip is settable but output-ignored, and it leaves IsInherited unset, unlike most of the
    /// SlipSpan descriptors.
    /// </summary>
    public class SlipSpanObjectDescriptor_Slip_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SlipSpanObjectDescriptor_Slip_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Slip", "slip", typeof(Veldetro.Core.Songs.Scores.Spans.SlipType), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Slip;
        }

        /// <summary>
        /// A null val is replaced by SlipType.Unknown before the unboxing cast, so clearing the
        /// value resets it; a non-null val must unbox to SlipType, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Songs.Scores.Spans.SlipSpan ?? throw new System.NullReferenceException($"{o.GetType()} is not a SlipSpan")).Slip = (Veldetro.Core.Songs.Scores.Spans.SlipType)(val ?? Veldetro.Core.Songs.Scores.Spans.SlipType.Unknown);
        }
    }

}
