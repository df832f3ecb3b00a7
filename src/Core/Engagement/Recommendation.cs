using IZ.Core.Data;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// One thing to play next: where it opens, why it was chosen, its place in the list and the
    /// policy version that chose it.
    /// </summary>
    public class Recommendation : TransientObject
    {
        public string Path { get; set; }
        public string Reason { get; set; }
        public int Slot { get; set; }
        public string ContentId { get; set; }
        public RecommendationKind Kind { get; set; }
        public string Title { get; set; }
        public string PolicyVersion { get; set; }
        public double Score { get; set; }
    }
}
