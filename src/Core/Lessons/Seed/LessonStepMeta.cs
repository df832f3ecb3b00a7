using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.Lessons.Seed
{
    /// <summary>
    /// The _lesson_step.json of a step's web page asset dir: its challenges, how many of them must be
    /// starred, and its quiz.
    /// </summary>
    public class LessonStepMeta : TransientObject
    {
        public List<LessonChallengeMeta> Challenges { get; set; } = new();

        public int ChallengeRequirement { get; set; }

        public QuizMeta Quiz { get; set; }
    }
}
