using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Time;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// One challenge of a lesson's workload: the playable it names and, once resolved, the part
    /// that times it.
    /// </summary>
    public class LessonWorkloadChallenge
    {
        public string StepId { get; set; }
        public string PlayableId { get; set; }
        public SkillLevel PassingLevel { get; set; }
        public ExerciseKind Kind { get; set; }

        /// <summary>
        /// The tempo map the playable is timed against; null until resolved.
        /// </summary>
        public IBeatToTime Timer { get; set; }

        public IAmPlayable Playable { get; set; }

        public bool IsResolved => Timer != null && Playable != null;
    }
}
