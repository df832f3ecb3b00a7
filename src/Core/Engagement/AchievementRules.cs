/*
 * Decides which achievement kinds a player has newly earned and gives their display and share
 * wording. Unlocked tests fixed thresholds against counts in AchievementFacts and returns only the
 * kinds that meet their threshold and are not already in the given list. Title and ShareText are
 * plain lookups from kind to text, with a fallback for any other kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Engagement
{
    /// <summary>The facts the rules read — every one already counted elsewhere.</summary>
    public class AchievementFacts
    {
        public int Attempts { get; set; }
        public uint StreakDay { get; set; }
        /// <summary>
        /// Compared against MajorKeys; all twelve must be counted for the scales trophy.
        /// </summary>
        public int MajorKeysAtBeginner { get; set; }
        public int PiecesPassed { get; set; }
        public int Jams { get; set; }
    }

    /// <summary>
    /// Which trophies the player has earned. Deterministic and dependency-free:
    /// the rules read only the stats the account already holds, and return the
    /// kinds not yet on the user — so unlocking is idempotent by construction.
    /// </summary>
    public static class AchievementRules
    {
        /// <summary>
        /// The threshold for AllMajorScales.
        /// </summary>
        public const int MajorKeys = 12;

        public static List<AchievementKind> Unlocked(AchievementFacts facts, IEnumerable<AchievementKind> already)
        {
            // A set makes repeated kinds in already harmless and each lookup cheap.
            var have = new HashSet<AchievementKind>(already);
            var earned = new List<AchievementKind>();

            // Adds a kind only when its condition holds and the user lacks it, so a call never
            // returns a held kind.
            void Check(AchievementKind kind, bool condition)
            {
                if (condition && !have.Contains(kind)) earned.Add(kind);
            }

            // The checks run in a fixed order, and that order becomes the order of the returned
            // list.
            Check(AchievementKind.FirstAttempt, facts.Attempts >= 1);
            // Both streak checks read the same day count, so a 7-day run earns the 3-day and 7-day
            // trophies in one call when neither is held.
            Check(AchievementKind.ThreeDayStreak, StreakRules.StreakDays(facts.StreakDay) >= 3);
            Check(AchievementKind.SevenDayStreak, StreakRules.StreakDays(facts.StreakDay) >= 7);
            Check(AchievementKind.AllMajorScales, facts.MajorKeysAtBeginner >= MajorKeys);
            Check(AchievementKind.FirstSong, facts.PiecesPassed >= 1);
            Check(AchievementKind.FirstJam, facts.Jams >= 1);
            return earned;
        }

        /// <summary>What the trophy shelf calls each one.</summary>
        public static string Title(AchievementKind kind)
        {
            // A kind not listed here falls back to its enum name.
            switch (kind)
            {
                case AchievementKind.FirstAttempt: return "First notes";
                case AchievementKind.ThreeDayStreak: return "3-day streak";
                case AchievementKind.SevenDayStreak: return "7-day streak";
                case AchievementKind.AllMajorScales: return "All twelve major keys";
                case AchievementKind.FirstSong: return "First piece passed";
                case AchievementKind.FirstJam: return "First jam";
                default: return kind.ToString();
            }
        }

        /// <summary>The words behind the share-card button.</summary>
        public static string ShareText(AchievementKind kind)
        {
            // A kind not listed here gets a generic practice sentence.
            switch (kind)
            {
                case AchievementKind.FirstAttempt: return "I just played my first notes on Chordzy.";
                case AchievementKind.ThreeDayStreak: return "Three days of piano practice in a row on Chordzy.";
                case AchievementKind.SevenDayStreak: return "A whole week of piano practice, every day, on Chordzy.";
                case AchievementKind.AllMajorScales: return "I can play all twelve major keys on Chordzy.";
                case AchievementKind.FirstSong: return "I just passed my first piece on Chordzy.";
                case AchievementKind.FirstJam: return "I just played piano with a friend on Chordzy.";
                default: return "Practicing piano on Chordzy.";
            }
        }
    }
}
