using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core.Lessons;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Analytics
{
    public static class TuneUserProperties
    {
        public const String Tier             = "tier";
        public const String HasMidi          = "has_midi";
        public const String SkillLevelBucket = "skill_level_bucket";
        public const String CurrentLesson    = "current_lesson";
        public const String StreakDay        = "streak_day";
        public const String SignupCohortWeek = "signup_cohort_week";
        public const String LandingCluster   = "landing_cluster";

        // Users below the User role are visitors; registered users without a subscription are "free".
        public const String TierVisitor = "visitor";
        public const String TierFree    = "free";

        // ISO 8601 week label for the given date — e.g. "2026-W33", the year-week its Thursday falls in.
        // Anchoring on the Thursday keeps the first ISO week of a year from landing on a December date.
        public static String CohortWeek(DateTime at)
        {
            var calendar  = CultureInfo.InvariantCulture.Calendar;
            var dayOfWeek = (Int32) calendar.GetDayOfWeek(at);
            // Example: Sunday 2026-01-04 gives monday=7, so thursday is 2026-01-01 and the label
            // is "2026-W01".
            var monday    = dayOfWeek == 0 ? 7 : dayOfWeek; // .NET Sunday = 0; ISO Monday = 1
            var thursday  = at.AddDays(4 - monday);          // ISO 8601 anchors the week to its Thursday
            var week      = calendar.GetWeekOfYear(thursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            // The year comes from the Thursday, not the input. Monday 2024-12-30 gives thursday
            // 2025-01-02, so the label is "2025-W01".
            return $"{thursday.Year:D4}-W{week:D2}";
        }

        public static Dictionary<String, Object> Build(TuneUser user, String landingCluster = null)
        {
            var properties = new Dictionary<String, Object>();
            // The landing cluster is recorded even when there is no user, so anonymous sessions
            // still carry it.
            if (landingCluster != null) properties[LandingCluster] = landingCluster;
            if (user == null)           return properties;

            properties[Tier]               = GetTier(user);
            // Sent as the strings "true"/"false", not as a bool.
            properties[HasMidi]            = user.Instruments.Any(i => i.Category == DeviceCategory.Midi) ? "true" : "false";
            properties[SignupCohortWeek]   = CohortWeek(user.CreatedAt);

            var skillBucket = GetSkillBucket(user);
            if (skillBucket != null) properties[SkillLevelBucket] = skillBucket;

            // The first incomplete lesson in list order counts as current. If every lesson is
            // complete, the key is omitted.
            var currentLesson = user.Lessons.FirstOrDefault(l => !l.IsComplete);
            if (currentLesson != null) properties[CurrentLesson] = currentLesson.LessonId;

            // Days are pooled across all active plans and the one with the highest DayNum wins. On
            // ties, the first in enumeration order is taken.
            var latestDay = user.ActivePracticePlans
                .SelectMany(p => p.PracticeDays)
                .OrderByDescending(d => d.DayNum)
                .FirstOrDefault();
            // The key is always present as a long and is 0 when there are no practice days.
            properties[StreakDay] = latestDay?.StreakDay ?? 0L;

            return properties;
        }

        // Paying user → the active subscription's product name (the tier). Registered but unpaying → "free".
        // Role below User → "visitor".
        private static String GetTier(TuneUser user)
        {
            // Roles are compared by their ordering, so any role ranked below User counts as a
            // visitor.
            if (user.Role < TuneUserRole.User)
            {
                return TierVisitor;
            }

            // Only the first active subscription is consulted. A blank or whitespace product name
            // falls through to "free".
            var byName = user.ActiveSubscriptions.FirstOrDefault();
            if (!String.IsNullOrWhiteSpace(byName?.ProductName))
            {
                return byName.ProductName;
            }

            return TierFree;
        }

        private static String GetSkillBucket(TuneUser user)
        {
            var skills = user.Skills
                .Select(s => s.InstrumentSkill)
                .Where(s => s != null)
                .ToList();
            // Null means the skill key is left out of the properties entirely.
            if (skills.Count == 0) return null;

            // The best level across all instruments decides the bucket. Entries without an
            // InstrumentSkill were already dropped.
            var bestSkill = skills.Max(s => s.Skill);
            // The bucket is the lowercased enum name of the group.
            return SkillLevels.ToGroup(bestSkill).ToString().ToLowerInvariant();
        }
    }
}
