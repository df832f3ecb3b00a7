using Veldetro.Core.Engagement;

namespace Pages.Home
{
    /// <summary>
    /// One answer button of an onboarding question: its label and the value it sets for that
    /// question (the other values stay null).
    /// </summary>
    public class OnboardingAnswerChoice
    {
        public string Label { get; init; }
        public OnboardingGoal? Goal { get; init; }
        public OnboardingLevel? Level { get; init; }
        public OnboardingInterest? Interest { get; init; }
        public OnboardingDevice? StoredDevice { get; init; }
    }
}
