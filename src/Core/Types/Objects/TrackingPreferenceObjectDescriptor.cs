/*
 * Builds the type descriptor for TrackingPreference, with "TrackingPreferenceInput" as its second
 * name. It registers ten property descriptors through LoadProperty, each given the same type map.
 * The first five (Granted, ChosenAt, ExpiresAt, PolicyVersion, PolicyKind) set IsSettable and no
 * other flag. The last five, Uuid through Context, are input- and output-ignored and set
 * IsInherited.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPreferenceObjectDescriptor : ZObjectDescriptor
    {
        public TrackingPreferenceObjectDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "TrackingPreference", "TrackingPreferenceInput",
                typeof(TrackingPreference),
                false,  // isInterface
                false,
                0
                )
        {
            LoadProperty(new TrackingPreferenceObjectDescriptor_Granted_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_ChosenAt_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_ExpiresAt_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_PolicyVersion_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_PolicyKind_Property(typeMap));
            // From Uuid on, every loaded descriptor sets IsInherited, and only Context among them
            // is settable.
            LoadProperty(new TrackingPreferenceObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new TrackingPreferenceObjectDescriptor_Context_Property(typeMap));
        }
    }
}
