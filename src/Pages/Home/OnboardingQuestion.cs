using System.Collections.Generic;
using Veldetro.Core.Engagement;

namespace Pages.Home
{
    /// <summary>
    /// One onboarding question and its answer choices; the first choice is the default answer.
    /// </summary>
    public class OnboardingQuestion
    {
        public OnboardingQuestionId Id { get; init; }
        public string Prompt { get; init; }
        public IReadOnlyList<OnboardingAnswerChoice> Choices { get; init; }
    }
}
