/*
 * Reduces a landing path to a short group label by resolving it through CtaRegistry without page
 * facts.
 */
using Veldetro.Core.Analytics.Events;

namespace Veldetro.Core.Analytics
{
    /// <summary>The group a landing path falls in, as the user properties report it.</summary>
    public static class LandingClusters
    {
        public static string Classify(string landingPath)
        {
            if (string.IsNullOrWhiteSpace(landingPath))
            {
                return null;
            }
            CtaLanding landing = CtaRegistry.ResolveLanding(landingPath);
            // Malformed and root paths both resolve to None and report "home". A hub reports its
            // section, such as "lessons", and content reports its flow, such as "lesson".
            return landing.Kind switch
            {
                CtaLandingKind.None => "home",
                CtaLandingKind.Tool => "tools",
                CtaLandingKind.Hub => landing.ContentId,
                CtaLandingKind.Content => landing.Flow,
                _ => "other",
            };
        }
    }
}
