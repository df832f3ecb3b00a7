using IZ.Core.Data;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// One step of an onboarding path: the content to play, where it lives and why it was chosen.
    /// </summary>
    public class OnboardingStep : TransientObject
    {
        public RecommendationKind Kind { get; set; }

        public string ContentId { get; set; }

        public string Path { get; set; }

        public string Title { get; set; }

        public string Reason { get; set; }
    }
}
