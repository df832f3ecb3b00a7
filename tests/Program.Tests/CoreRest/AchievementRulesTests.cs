/*
 * Checks that AchievementRules.Unlocked returns the achievements a set of progress facts reaches,
 * minus those already held, and checks one title lookup.
 */
using System.Linq;
using Veldetro.Core.Engagement;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class AchievementRulesTests
    {
        [Fact]
        public void EarnsWhatTheFactsReachAndNothingAlreadyHeld()
        {
            var facts = new AchievementFacts { Attempts = 5, StreakDay = 2, MajorKeysAtBeginner = 12, PiecesPassed = 0 };
            // With 5 attempts, streak day 2 and 12 major keys at beginner, FirstAttempt is reached
            // but already held, so only the streak and scale achievements come back, in this
            // order.
            var earned = AchievementRules.Unlocked(facts, new[] { AchievementKind.FirstAttempt });
            Assert.Equal(new[] { AchievementKind.ThreeDayStreak, AchievementKind.AllMajorScales }, earned);
            Assert.Empty(AchievementRules.Unlocked(facts, earned.Concat(new[] { AchievementKind.FirstAttempt })));
        }

        [Fact]
        public void SevenDayStreakNeedsSixEarlierDays()
        {
            // StreakDay counts earlier days, so 6 plus today makes seven and 5 does not; likewise
            // 2 was enough for the three-day streak above.
            Assert.DoesNotContain(AchievementKind.SevenDayStreak, AchievementRules.Unlocked(new AchievementFacts { StreakDay = 5 }, new AchievementKind[0]));
            Assert.Contains(AchievementKind.SevenDayStreak, AchievementRules.Unlocked(new AchievementFacts { StreakDay = 6 }, new AchievementKind[0]));
            Assert.Equal("3-day streak", AchievementRules.Title(AchievementKind.ThreeDayStreak));
        }
    }
}
