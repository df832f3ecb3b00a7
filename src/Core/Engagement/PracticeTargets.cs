using System;

namespace Veldetro.Core.Engagement
{
    /// <summary>The ranges of a practice plan's daily minutes and weekly days, shared by the server and the account card.</summary>
    public static class PracticeTargets
    {
        public const uint MaxMinutes = 120;
        public const uint MaxDays = 7;

        public static uint ClampMinutes(uint minutes) => Math.Min(minutes, MaxMinutes);

        public static uint ClampDays(uint days) => Math.Min(days, MaxDays);

        public static bool CanAdjustMinutes(uint minutes, int delta) => CanAdjust(minutes, delta, MaxMinutes);

        public static bool CanAdjustDays(uint days, int delta) => CanAdjust(days, delta, MaxDays);

        private static bool CanAdjust(uint value, int delta, uint max)
        {
            long next = (long)value + delta;
            return delta != 0 && next >= 0 && next <= max;
        }
    }
}
