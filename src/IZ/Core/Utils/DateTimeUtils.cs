using System;

namespace IZ.Core.Utils
{
    public static class DateTimeUtils
    {
        public static double GetUnixTimestampSec(DateTime time) =>
            (time.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds;

        /// <summary>
        /// The zone's id, as <see cref="GetDayNumber"/> reads it back.
        /// </summary>
        public static string GetTimeZoneString(TimeZoneInfo zone) => zone.Id;

        /// <summary>
        /// Days since 1970-01-01 of the calendar date the time falls on in the named zone (UTC
        /// when the zone is unknown).
        /// </summary>
        public static uint GetDayNumber(DateTime time, string timeZone)
        {
            var zone = TimeZoneInfo.Utc;
            if (!string.IsNullOrEmpty(timeZone) && TimeZoneInfo.TryFindSystemTimeZoneById(timeZone, out var found)) zone = found;
            var local = TimeZoneInfo.ConvertTimeFromUtc(time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc), zone);
            return (uint)Math.Max(0, (local.Date - DateTime.UnixEpoch.Date).TotalDays);
        }
    }
}
