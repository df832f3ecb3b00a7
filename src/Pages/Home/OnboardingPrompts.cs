using System;
using Veldetro.Core.Engagement;

namespace Pages.Home
{
    /// <summary>
    /// Where onboarding was opened from: only a real surface counts as the learner's intent.
    /// </summary>
    public static class OnboardingPrompts
    {
        public static bool IsIntentSource(OnboardingSource source) =>
            source != OnboardingSource.Unknown && Enum.IsDefined(typeof(OnboardingSource), source);

        /// <summary>
        /// The surface that asked to open onboarding.
        /// </summary>
        public class LaunchContext
        {
            public OnboardingSource Source { get; init; }

            public bool IsValid() => IsIntentSource(Source);
        }
    }
}
