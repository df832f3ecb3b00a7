/*
 * Maps each SkillLevel to its practice settings: playback speed, which grading features are
 * active, pass thresholds and display text. Levels are compared by their integer values, so intro
 * levels (negative) sort below the post-intro ladder and every "at least this level" check depends
 * on that order. Sets of intro levels are packed into one negative int by summing their values,
 * and unpacked by digit tests. GetThreshold picks an accuracy, timing or dynamics threshold and
 * raises it for focused grading groups, always within each group's cap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;
using GradingGroup = Veldetro.Core.Grading.Graded.GradingGroup;

namespace Veldetro.Core.Skills.Levels {
    /// <represents>
    /// Contains various information about skill levels.
    /// </represents>
    public static class SkillLevels {
        /// <summary>
        /// The increment of difficult used by many skill levels.
        /// </summary>
        public const double SkillLevelDifficultyPercent = 10/100.0;

        /// <summary>
        /// Intro levels that UnpackIntroductionLevels checks, in this order.
        /// </summary>
        public static readonly SkillLevel[] Intros = {SkillLevel.MelodyIntro, SkillLevel.MelodyOnly, SkillLevel.SimplifiedBass, SkillLevel.BassOnly};
        public static readonly SkillLevel[] DefaultIntros = {SkillLevel.MelodyIntro, SkillLevel.MelodyOnly, SkillLevel.BassOnly};
        public static readonly SkillLevel[] LeftRightHandIntros = {SkillLevel.MelodyOnly, SkillLevel.BassOnly};
        /// <summary>
        /// Non-intro levels in order; AddSkillLevels steps through this list when no intro levels
        /// are given.
        /// </summary>
        public static readonly SkillLevel[] PostIntro = { SkillLevel.TotalBeginner, SkillLevel.Beginner, SkillLevel.LowerIntermediate, SkillLevel.Intermediate, SkillLevel.UpperIntermediate, SkillLevel.LowerAdvanced, SkillLevel.Advanced, SkillLevel.UpperAdvanced, SkillLevel.Expert };
        /// <summary>
        /// Every enum value except NumLevels, ordered by integer value; Distinct stops two names
        /// sharing one value from appearing twice.
        /// </summary>
        public static readonly SkillLevel[] Ladder = Enum.GetValues(typeof(SkillLevel))
            .Cast<SkillLevel>().Where(l => l != SkillLevel.NumLevels).Distinct().OrderBy(l => (int) l).ToArray();

        public const SkillLevel Lowest = SkillLevel.MelodyIntro;
        public const SkillLevel Highest = SkillLevel.Expert;

        /// <summary>
        /// Relies on the value order, so each group covers a contiguous range; anything above
        /// UpperAdvanced is Expert.
        /// </summary>
        public static SkillLevelGroup ToGroup(this SkillLevel skillLevel) {
            if (skillLevel <= SkillLevel.Beginner)
                return SkillLevelGroup.Beginner;
            if (skillLevel <= SkillLevel.UpperIntermediate)
                return SkillLevelGroup.Intermediate;
            if (skillLevel <= SkillLevel.UpperAdvanced)
                return SkillLevelGroup.Advanced;
            return SkillLevelGroup.Expert;
        }

        /// <summary>
        /// Sums the negative values of the given intro levels into one int; no levels gives 0.
        /// </summary>
        public static int PackIntroductionLevels(params SkillLevel[] lvls) {
            int answer = 0;
            // Distinct stops a repeated level from being added twice, which would corrupt its
            // digit.
            foreach (var level in lvls.Distinct().ToList()) {
                // Any level with value zero or higher throws, so a packed value is never positive.
                if (level >= 0)
                    throw new ArgumentException($"Non-intro level {level}");
                answer += (int) level;
            }

            return answer;
        }

        /// <summary>
        /// Reverses PackIntroductionLevels: each intro level whose magnitude digit in the packed
        /// value is 1 is returned.
        /// </summary>
        public static SkillLevel[] UnpackIntroductionLevels(int packed) {
            var answer = new List<SkillLevel>();
            // Positive input is not a packed set and yields an empty array; zero also yields none.
            if (packed > 0)
                return answer.ToArray();
            packed = -packed;
            foreach (var level in Intros) {
                var id = -(int) level;
                // Treats id as a place value: with id 10 and packed 110, 110 % 100 = 10, and 10 /
                // 10 = 1, so that level is included.
                if ((int) Math.Floor((packed % (id * 10.0)) / id) == 1)
                    answer.Add(level);
            }

            return answer.ToArray();
        }

        /// <summary>
        /// The order of the checks matters: IsNone also holds for MelodyOnly, BassOnly and
        /// SimplifiedBass, so those are matched first and only other non-positive levels fall
        /// through to "Both Hands".
        /// </summary>
        public static string GetDescription(this SkillLevel skillLevel, int speedPercent) {
            if (skillLevel.IsNew())
                return "Guess the Notes";
            if (skillLevel == SkillLevel.MelodyOnly)
                return "Right Hand Only";
            if (skillLevel == SkillLevel.BassOnly)
                return "Left Hand Only";
            if (skillLevel == SkillLevel.SimplifiedBass)
                return "Simplified Bass";
            if (skillLevel.IsNone())
                return "Both Hands";

            return $"Speed: {speedPercent}%";
        }

        public static SkillLevel AddSkillLevels(this SkillLevel l, int levels, params SkillLevel[] introLevels) {
            // A zero step returns l unchanged, even if l is not in the list used below.
            if (levels == 0)
                return l;
            
            List<SkillLevel> levelList;
            // With intro levels given, the list holds the non-negative ladder plus only those
            // intros, so steps skip intros that are not offered.
            if (introLevels.Length != 0)
                levelList = Ladder.Where(x => (int) x >= 0 || introLevels.Contains(x)).ToList();
            else
                levelList = PostIntro.ToList();

            var i = levelList.FindIndex(lvl => lvl == l);
            // A level not in the list, such as an excluded intro, resets to the lowest entry.
            if (i < 0)
                return levelList.First();
            i += levels;

            // Out-of-range steps clamp: from Beginner (index 1 of PostIntro) a step of -3 gives
            // index -2 and returns TotalBeginner.
            if (i < 0)
                return levelList.First();
            if (i >= levelList.Count)
                return levelList.Last();
            
            return levelList[i];
        }

        #region Is Levels

        public static bool IsIntroduction(this SkillLevel l) {
            return (int) l <= 0;
        }

        public static bool IsNew(this SkillLevel l) {
            return l == SkillLevel.MelodyIntro;
        }

        public static bool IsNone(this SkillLevel l) {
            return !l.IsNew() && (int) l <= 0;
        }

        public static bool IsMelodyOnly(this SkillLevel l) {
            return l == SkillLevel.MelodyIntro || l == SkillLevel.MelodyOnly || l == SkillLevel.SimplifiedBass;
        }

        public static bool IsBassOnly(this SkillLevel l) {
            return l == SkillLevel.BassOnly;
        }

        public static bool IsSingleStaff(this SkillLevel l) {
            return l.IsMelodyOnly() || l.IsBassOnly();
        }
        #endregion

        /// <summary>
        /// The numeric value comes first so ids group by level; negative values carry a leading
        /// minus sign.
        /// </summary>
        public static string ToSortableId(this SkillLevel level) {
            return ((int) level) + level.ToString().ToCamelCase();
        }

        /// <summary>
        /// Divides by the 0.1 step, caps at 8 and truncates: 0.55 gives 5, and 1.0 gives 10, capped
        /// to 8.
        /// </summary>
        public static SkillLevel FromDifficultyFraction(double fraction) {
            return (SkillLevel) (int) Math.Min(fraction / SkillLevelDifficultyPercent, 8);
        }

        public static double ToDifficultyFraction(this SkillLevel level) {
            return (int) level * SkillLevelDifficultyPercent;
        }
        
        public static bool IsTimingEnabled(this SkillLevel level) {
            return level.IsTimingAttackEnabled() || level.IsTimingReleaseEnabled();
        }

        /// <summary>
        /// Levels whose play speed is 0, including every negative level, have no attack timing.
        /// </summary>
        public static bool IsTimingAttackEnabled(this SkillLevel level) {
            return level.GetPlaySpeed() > 0;
        }

        /**
         * Whether grace notes are required.
         */
        public static bool AreGraceNotesEnabled(this SkillLevel level) {
            return level >= SkillLevel.LowerIntermediate;
        }

        public static bool IsFirstVoiceOnly(this SkillLevel l) {
            return l < SkillLevel.LowerAdvanced;
        }
        
        public static bool IsTimingReleaseEnabled(this SkillLevel level) {
            return level >= SkillLevel.LowerAdvanced;
        }

        public static bool AreDynamicsEnabled(this SkillLevel level) {
            return level >= SkillLevel.Advanced;
        }
        
        public static bool IsMemorizationEnabled(this SkillLevel level) {
            return level >= SkillLevel.UpperAdvanced;
        }

        #region Speed Ratings

        /// <summary>
        /// GetLevelForSpeed returns this for any speed of 100 or more.
        /// </summary>
        public static SkillLevel FullSpeed => SkillLevel.UpperIntermediate;

        /// <summary>
        /// Moves one step along Ladder, intro levels included; the top level stays put and unknown
        /// values restart at the bottom.
        /// </summary>
        public static SkillLevel GetNextLevel(this SkillLevel level) {
            var idx = Array.IndexOf(Ladder, level);
            if (idx < 0)
                return Ladder[0];
            if (idx + 1 >= Ladder.Length)
                return Ladder[Ladder.Length - 1];
            return Ladder[idx + 1];
        }

        private const double focusMult = 1.25;

        /// <summary>
        /// Each grading group that is both graded and focused multiplies the threshold by 1.25:
        /// Timing at Intermediate with a Timing focus gives min(.98, .7 × 1.25) = .875.
        /// </summary>
        public static double GetThreshold(this SkillLevel level, GradingGroup group, GradingGroup focus, double multiplier = 1) {
            if (group.HasFlag(GradingGroup.Accuracy) && focus.HasFlag(GradingGroup.Accuracy))
                multiplier *= focusMult;
            if (group.HasFlag(GradingGroup.Timing) && focus.HasFlag(GradingGroup.Timing))
                multiplier *= focusMult;
            if (group.HasFlag(GradingGroup.Dynamics) && focus.HasFlag(GradingGroup.Dynamics))
                multiplier *= focusMult;

            // Only a single flag matches a case; a combined group such as Accuracy | Timing
            // returns 0.
            return group switch
            {
                GradingGroup.Accuracy => level.GetAccuracyThreshold(multiplier),
                GradingGroup.Timing => level.GetTimingThreshold(multiplier),
                GradingGroup.Dynamics => level.GetDynamicsThreshold(multiplier),
                _ => 0
            };
        }

        /// <summary>
        /// Below UpperAdvanced the points equal the level's integer value, negative for intro
        /// levels.
        /// </summary>
        public static int GetTechnicalPoints(this SkillLevel level) {
            if (level >= SkillLevel.Expert)
                return 10;
            if (level == SkillLevel.UpperAdvanced)
                return 9;
            return (int) level;
        }

        public static bool ShouldPadIntroOutro(this SkillLevel level) {
            return level >= SkillLevel.Beginner;
        }

        #region Play Speed

        /// <summary>
        /// Play speed percentages, indexed by the level's integer value.
        /// </summary>
        private static int[] SpeedLevels = new[] {0, 30, 60, 90, 100};

        /// <summary>
        /// Integer average of 30 and 60, giving 45.
        /// </summary>
        public static int SpeedToPassWaitForMe => (SpeedLevels[1]+SpeedLevels[2]) / 2;

        /// <summary>
        /// Finds the first speed threshold above speed and returns the level one below it: 75 stops
        /// at 90 (index 3) and gives level 2.
        /// </summary>
        public static SkillLevel GetLevelForSpeed(int speed) {
            for (var i = 0; i < SpeedLevels.Length; i++) {
                if (speed >= SpeedLevels[i])
                    continue;

                // Negative speeds fail the first threshold and map to TotalBeginner.
                if (i <= 0)
                    return SkillLevel.TotalBeginner;
                return (SkillLevel) (i - 1);
            }

            return FullSpeed;
        }

        /// <summary>
        /// Clamps the level's integer value to the table: negative levels play at 0 and values of 5
        /// or more at 100.
        /// </summary>
        public static int GetPlaySpeed(this SkillLevel level) {
            var idx = (int) level;
            if (idx >= SpeedLevels.Length)
                return SpeedLevels.Last();
            if (idx < 0)
                return SpeedLevels.First();
            return SpeedLevels[idx];
        }
        #endregion
        
        #region Accuracy
        /// <summary>
        /// Capped at .98, so even the raw 1 required at UpperAdvanced and above becomes .98.
        /// </summary>
        public static double GetAccuracyThreshold(this SkillLevel level, double multiplier = 1) {
            return Math.Min(.98, level.GetAccuracyThresholdRaw() * multiplier);
        }

        /// <summary>
        /// Returns the raw passing percentage for Accuracy for this skill level.
        /// </summary>
        private static double GetAccuracyThresholdRaw(this SkillLevel level) {
            if (level >= SkillLevel.UpperAdvanced)
                return 1;
            return .95;
        }
        
        #endregion
        
        #region Timing
        public static double GetTimingThreshold(this SkillLevel level, double multiplier = 1) {
            return Math.Min(.98, level.GetTimingThresholdRaw() * multiplier);
        }

        private static double GetTimingThresholdRaw(this SkillLevel level) {
            if (level >= SkillLevel.Expert)
                return 1;
            // Intro levels and TotalBeginner use .9; the lowest timing demand is .5 at Beginner,
            // rising by .1 per level to .8.
            if (level <= SkillLevel.TotalBeginner)
                return .9;
            if (level <= SkillLevel.Beginner)
                return .5;
            if (level <= SkillLevel.LowerIntermediate)
                return .6;
            if(level <= SkillLevel.Intermediate )
                return .7;
            if(level <= SkillLevel.UpperIntermediate )
                return .8;
            
            
            return .9;
        }
        

        #endregion
        
        #region Dynamics
        /// <summary>
        /// Capped at .9, lower than the accuracy and timing caps.
        /// </summary>
        public static double GetDynamicsThreshold(this SkillLevel level, double multiplier = 1) {
            return Math.Min(.9, level.GetDynamicsThresholdRaw() * multiplier);
        }

        private static double GetDynamicsThresholdRaw(this SkillLevel level) {
            if (level >= SkillLevel.Expert)
                return 1;
            // Below Advanced the raw value is 0, so no multiplier can raise the threshold.
            if (level < SkillLevel.Advanced)
                return 0;
            if (level <= SkillLevel.Advanced)
                return .5;

            return .75;
        }

        #endregion
        #endregion
    }
}
