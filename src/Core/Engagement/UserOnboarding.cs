using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// A user's onboarding, one row a user under the user's id: the answers, the path chosen for
    /// them and the graded attempts counted until it completes.
    /// </summary>
    public class UserOnboarding : UserOneToOne
    {
        public OnboardingGoal Goal { get; set; }

        public OnboardingLevel Level { get; set; }

        public OnboardingDevice Device { get; set; }

        public OnboardingInterest Interest { get; set; }

        public OnboardingSource Source { get; set; }

        public long AnalyticsSessionId { get; set; }

        public string StartId { get; set; }

        public string PolicyVersion { get; set; }

        public string Path { get; set; }

        public int AttemptsMade { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? StartedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public DateTime? CompletedAt { get; set; }

        public List<string> PathIds { get; set; } = new();

        public bool IsOnPath(string playableUuid) =>
            !String.IsNullOrEmpty(playableUuid) && PathIds.Contains(playableUuid);
    }
}
