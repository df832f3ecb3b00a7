namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// A resolved challenge and the seconds one play of it takes at its passing level's speed.
    /// </summary>
    public class LessonWorkloadPlay
    {
        public LessonWorkloadChallenge Challenge { get; set; }
        public decimal Seconds { get; set; }
    }
}
