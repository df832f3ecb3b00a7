namespace Veldetro.Core.Engagement
{
    public static class StreakRules
    {
        /// <summary>
        /// StreakDay counts the earlier consecutive practice days, so 2 is a three-day streak. 0
        /// shows no streak.
        /// </summary>
        public static int StreakDays(uint streakDay)
        {
            return streakDay == 0 ? 0 : (int)streakDay + 1;
        }
    }
}
