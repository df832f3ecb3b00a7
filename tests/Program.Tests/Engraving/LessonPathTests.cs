/*
 * Builds a three-step lesson and records challenge attempts. It checks that a step whose
 * requirement is met moves resume on, that an unmet step holds it and locks the step after it, and
 * that resume never moves back.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using Xunit;

namespace Program.Tests.Engraving
{
    public class LessonPathTests
    {
        /// <summary>
        /// Builds a step with the given order and requirement; each named challenge passes at the
        /// beginner level.
        /// </summary>
        private static LessonPathNode Node(int order, int requirement, params string[] challenges) => new LessonPathNode
        {
            Order = order,
            StepId = "step" + order,
            ChallengeRequirement = requirement,
            Challenges = challenges.Select(c => new LessonPathChallenge { ChallengeId = c, PassingLevel = SkillLevel.Beginner }).ToList(),
        };

        [Fact]
        public void AMetStepMovesResumeOnAndAnUnmetStepHoldsIt()
        {
            // The third step has no challenges and a requirement of 0.
            var lesson = LessonPath.ToLesson("lesson", new List<LessonPathNode> { Node(0, 1, "a", "b"), Node(1, 1, "c"), Node(2, 0) });
            var (first, second, third) = (lesson.Steps[0], lesson.Steps[1], lesson.Steps[2]);
            var progress = new LessonProgress { LessonId = "lesson" };
            LessonResume.Apply(progress, first);

            // "a" cleared above its passing level; "c" tried but not cleared.
            var a = new LessonProgressChallenge { ChallengeId = "a" };
            // Cleared above its passing level, so it counts toward the first step's requirement of
            // 1.
            a.RecordAttempt(first.Challenges[0], SkillLevel.LowerIntermediate, true);
            var c = new LessonProgressChallenge { ChallengeId = "c" };
            c.RecordAttempt(second.Challenges[0], SkillLevel.Beginner, false);
            progress.Challenges.AddRange(new[] { a, c });

            Assert.True(LessonPath.HasMetRequirement(first, progress));
            // With "a" met, only "b" remains unmet on the first step.
            Assert.Equal(new[] { "b" }, LessonPath.UnmetChallenges(first, progress).Select(u => u.Id));
            Assert.Equal(2, progress.GetStepStars(first));
            // A met step sends resume on to the step after it.
            Assert.Same(second, LessonResume.After(lesson, progress, first));
            LessonResume.Apply(progress, second);
            Assert.Equal((1, "step1"), (progress.CurrentStepOrder, progress.CurrentStepId));

            Assert.False(LessonPath.HasMetRequirement(second, progress));
            // The unmet second step holds resume on itself.
            Assert.Same(second, LessonResume.After(lesson, progress, second));
            // The third step stays locked while the second is unmet.
            Assert.False(progress.IsStepUnlocked(lesson, third));

            // Applying an earlier step does not move the current order back from 1.
            LessonResume.Apply(progress, first);
            Assert.Equal(1, progress.CurrentStepOrder);
        }
    }
}
