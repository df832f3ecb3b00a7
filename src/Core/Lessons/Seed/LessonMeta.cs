using System.Collections.Generic;
using IZ.Core.Data;
using Veldetro.Core.Engagement;
using Veldetro.Core.Sounds;

namespace Veldetro.Core.Lessons.Seed
{
    /// <summary>
    /// The _lesson.json of a lesson's web page asset dir: its steps in order, its completion page and
    /// whom onboarding offers it to.
    /// </summary>
    public class LessonMeta : TransientObject
    {
        /// <summary>
        /// Step ids, relative to the lesson's page or absolute page ids.
        /// </summary>
        public List<string> StepIds { get; set; } = new();

        /// <summary>
        /// The page shown once the lesson is complete.
        /// </summary>
        public string Complete { get; set; }

        public OnboardingGoalFlags Goals { get; set; }
        public OnboardingLevelFlags Levels { get; set; }
        public MusicGenre Genres { get; set; }
        public byte Priority { get; set; }
    }
}
