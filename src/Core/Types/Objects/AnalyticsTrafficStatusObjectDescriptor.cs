/*
 * Registers AnalyticsTrafficStatus as a scalar, non-interface type descriptor, using the same name
 * in both name slots and loading no properties.
 */
using IZ.Core.Observability.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects {
    public class AnalyticsTrafficStatusObjectDescriptor : ZObjectDescriptor {
        public AnalyticsTrafficStatusObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap,
            "AnalyticsTrafficStatus",
            "AnalyticsTrafficStatus",
            typeof(AnalyticsTrafficStatus),
            isInterface: false,
            isScalar: true,
            0
        ) {
        }
    }
}
