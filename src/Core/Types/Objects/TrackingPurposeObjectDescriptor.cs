/*
 * Registers TrackingPurpose, the element type of TrackingPreference.Granted, under the same name
 * twice with true and 0. Like the TrackingPolicyKind descriptor, it loads no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPurposeObjectDescriptor : ZObjectDescriptor
    {
        public TrackingPurposeObjectDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "TrackingPurpose", "TrackingPurpose",
                typeof(TrackingPurpose),
                false,  // isInterface
                true,
                0
                ){}
    }
}
