/*
 * Builds the object descriptor for OctaveSpan, registering it under "OctaveSpan" with
 * "OctaveSpanInput" as its second name. The constructor then loads one new property descriptor per
 * member. Each property descriptor receives the same type map the object descriptor was given, so
 * all of them share one map.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Notifications;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class OctaveSpanObjectDescriptor: ZObjectDescriptor
    {
        /// <summary>
        /// This uses the four-argument base constructor with two distinct names and no boolean
        /// flags, unlike NotificationSendOutcomeObjectDescriptor, which passes one name twice plus
        /// two flags.
        /// </summary>
        public OctaveSpanObjectDescriptor(IZTypeMap typeMap):base(typeMap,  "OctaveSpan", "OctaveSpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.OctaveSpan))
        {
            // Thirty-four LoadProperty calls follow, each with a fresh descriptor instance. A
            // member missing from this list is not loaded by this constructor.
            LoadProperty(new OctaveSpanObjectDescriptor_OctaveSize_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_OctaveCount_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_TypeName_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Id_Property(typeMap));
            // As in the Note chain, each object descriptor (ScorePart, ScorePartScore) is loaded
            // directly after its scalar id descriptor.
            LoadProperty(new OctaveSpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_ParentUuid_Property(typeMap));
            // KeyId through Context are the same seven members, in the same order, as the last
            // seven Note property classes.
            LoadProperty(new OctaveSpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new OctaveSpanObjectDescriptor_Context_Property(typeMap));
        }
    }
}
