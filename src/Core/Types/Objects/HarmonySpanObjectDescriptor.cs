/*
 * Describes HarmonySpan to code that works through IZTypeMap by registering it as "HarmonySpan",
 * with "HarmonySpanInput" as its second name, and loading thirty-seven property descriptors and no
 * method descriptors in its constructor.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Unlike the GradingResult descriptor, this one has no LoadMethod call; every member is added
    /// as a property, each built from its own HarmonySpanObjectDescriptor_ class given the same
    /// typeMap.
    /// </summary>
    public class HarmonySpanObjectDescriptor : ZObjectDescriptor
    {
        public HarmonySpanObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "HarmonySpan", "HarmonySpanInput", typeof(Veldetro.Core.Songs.Scores.Spans.HarmonySpan)) {
            // Root, RootHarmony, Bass, BassHarmony, HarmonicAlterations and DisplayText are loaded
            // first, followed by Discriminator through TypeName.
            LoadProperty(new HarmonySpanObjectDescriptor_Root_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_RootHarmony_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Bass_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_BassHarmony_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_HarmonicAlterations_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_DisplayText_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Discriminator_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_SubType_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_StaffIds_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Staves_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_BeatNumber_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_BeatDuration_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Text_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Color_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Voice_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Val1_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Val2_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_StartId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_StopId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_FontFace_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_TypeName_Property(typeMap));
            // From Id on, the list carries the id and score-part members, then KeyId, ItemId,
            // Uuid, EventProperties, EventTags, Log and Context, names that the GradingOptions
            // descriptors also expose.
            LoadProperty(new HarmonySpanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ParentUuid_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new HarmonySpanObjectDescriptor_Log_Property(typeMap));
            // Context is loaded last, as in GradingResultObjectDescriptor.
            LoadProperty(new HarmonySpanObjectDescriptor_Context_Property(typeMap));
        }
    }
}
