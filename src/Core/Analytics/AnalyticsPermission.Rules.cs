using System;
using IZ.Core.Observability.Analytics;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Analytics
{
    /// <summary>Whether a stored or carried tracking answer permits optional analytics.</summary>
    public static class AnalyticsPermission
    {
        /// <summary>A grant counts only while it is valid for the current policy and grants analytics.</summary>
        public static bool ValidGrant(TrackingPreference grant, TrackingPolicy policy, DateTime utcNow) =>
            grant != null && policy != null && grant.IsValid(policy, utcNow) && grant.Grants(TrackingPurpose.Analytics);

        /// <summary>
        /// A legacy event (no permission receipt) is mirrored only from an external install under
        /// a policy that allows it with whatever answer the event carries.
        /// </summary>
        public static bool AllowsLegacyMirror(UserInstall install, UserEventInput input, TrackingPolicy policy, DateTime utcNow)
        {
            if (install == null || input == null || policy == null) return false;
            var internalTraffic = install.InternalSince.HasValue || input.CaptureTrafficStatus == AnalyticsTrafficStatus.Internal;
            return TrackingDecision.AllowsOptionalAnalytics(policy, input.Permission?.Preference, internalTraffic, utcNow);
        }
    }
}
