/*
 * Registers TrackingPolicyKind, the type of TrackingPreference.PolicyKind, under the same name
 * twice, passing true and 0 and loading no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;

using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
    public class TrackingPolicyKindObjectDescriptor : ZObjectDescriptor
    {
        public TrackingPolicyKindObjectDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "TrackingPolicyKind", "TrackingPolicyKind",
                typeof(TrackingPolicyKind),
                false,  // isInterface
                true,
                0
                ){}
    }
}
