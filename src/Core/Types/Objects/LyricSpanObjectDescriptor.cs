/*
 * Registers LyricSpan with the type map under the names LyricSpan and LyricSpanInput and loads
 * thirty-five property descriptors into it in a fixed order. The constructor only creates each
 * descriptor with the shared typeMap and hands it to LoadProperty. It declares no methods and adds
 * no logic of its own.
 */
using System.ComponentModel.DataAnnotations;

using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Like LogEntry and LoginArgs, it passes false, false and 0 as the last three base arguments,
    /// whereas License passes true as the second of them.
    /// </summary>
    public class LyricSpanObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Every descriptor below receives the same typeMap this constructor is given, and
        /// LoadProperty is called once per descriptor in the listed order.
        /// </summary>
        public LyricSpanObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "LyricSpan", "LyricSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.LyricSpan), false, false, 0)
        {
            // Section through FontFace load first. Id and the score-part references come next, and
            // each id descriptor loads just before its object descriptor: ScorePartId before
            // ScorePart, and ScorePartScoreId before ScorePartScore.
            LoadProperty(new LyricSpanObjectDescriptor_Section_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Elision_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_StaffId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_ItemId_Property(typeMap));
            // The list ends with the same five members, Uuid, EventProperties, EventTags, Log and
            // Context, in the same order that closes the LogEntry and LoginArgs descriptors.
            LoadProperty(new LyricSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LyricSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
}
