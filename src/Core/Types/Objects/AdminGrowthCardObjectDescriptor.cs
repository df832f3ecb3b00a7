/*
 * Describes Veldetro.Core.Analytics.AdminGrowthCard to the type map in the same way the
 * AdminGrowthAction descriptor does. The constructor passes the type and its names to the base
 * class, then registers one property descriptor per member through LoadProperty. The object
 * descriptor keeps no state of its own.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class AdminGrowthCardObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Same argument pattern as the AdminGrowthAction descriptor: a name, a separate name
        /// ending in Input, the CLR type, two false flags and a zero byte.
        /// </summary>
        public AdminGrowthCardObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminGrowthCard", "AdminGrowthCardInput", typeof(Veldetro.Core.Analytics.AdminGrowthCard), false, false, (byte)0)
        {
            // Registers 27 property descriptors, each built once from the shared typeMap. The list
            // ends with Uuid, EventProperties, EventTags, Log and Context, the same five names
            // that close the AdminGrowthAction list.
            LoadProperty(new AdminGrowthCardObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Week_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Rank_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Leak_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Hypothesis_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Change_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Metric_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_ExpectedLift_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Effort_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Risk_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Surface_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_WithdrawnAt_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_WithdrawReason_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_ConflictingExperimentId_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_ConflictingExperimentState_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_AcceptedAt_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_AcceptedBy_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_ExperimentId_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_ExperimentState_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_MissingCapability_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_SuggestedKey_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_SuggestedVariants_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminGrowthCardObjectDescriptor_Context_Property(typeMap));
        }
    }
}
