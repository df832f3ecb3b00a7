using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// The path an engagement source chose for a finished onboarding: the lesson to start on,
    /// what comes tomorrow and the policy version that chose it.
    /// </summary>
    public class OnboardingPath : TransientObject
    {
        public UserOnboarding Onboarding { get; set; }

        public List<OnboardingStep> Steps { get; set; }

        public string LessonId { get; set; }

        public string LessonPath { get; set; }

        public string Tomorrow { get; set; }

        public string PolicyVersion { get; set; }

        public OnboardingDevice Device { get; set; }
    }
}
