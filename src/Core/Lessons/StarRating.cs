using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    ///     Star arithmetic of lesson challenges: one star for clearing the passing level, one more for each
    ///     level cleared above it, at most three.
    /// </summary>
    public static class StarRating
    {
        public const int MaxStars = 3;

        static readonly SkillLevel[] Levels = Enum.GetValues(typeof(SkillLevel)).Cast<SkillLevel>().Distinct().OrderBy(l => (int)l).ToArray();

        public static int Stars(SkillLevel passingLevel, SkillLevel? clearedLevel)
        {
            if (clearedLevel == null || clearedLevel.Value < passingLevel) return 0;
            var above = Levels.Count(l => l > passingLevel && l <= clearedLevel.Value);
            return Math.Min(MaxStars, 1 + above);
        }

        /// <summary>
        ///     The step's authored requirement, never more than the challenges it has.
        /// </summary>
        public static int RequiredChallenges(LessonStep step) =>
            step == null ? 0 : Math.Clamp(step.ChallengeRequirement, 0, step.Challenges.Count);

        /// <summary>
        ///     One star pays <see cref="LessonChallenge.MinRewardCoins" />, three pay
        ///     <see cref="LessonChallenge.MaxRewardCoins" />, two pay the coins between.
        /// </summary>
        public static uint CoinsForStars(LessonChallenge challenge, int stars)
        {
            if (stars <= 0) return 0;
            var min = challenge.MinRewardCoins;
            var max = Math.Max(min, challenge.MaxRewardCoins);
            var step = Math.Min(stars, MaxStars) - 1;
            return min + (uint)((max - min) * step / (MaxStars - 1));
        }

        /// <summary>
        ///     Steps without required challenges earn no stars.
        /// </summary>
        public static int MaxLessonStars(IEnumerable<LessonStep> steps) =>
            steps.Count(s => RequiredChallenges(s) > 0) * MaxStars;
    }
}
