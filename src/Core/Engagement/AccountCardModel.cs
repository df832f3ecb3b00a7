/*
 * Builds a display model for an account card from a user, that user's stats and a list of
 * recommendations. From fills every property in one pass: the object initializer sets the role
 * flags, the sorted lists and the raw goal numbers first, and the text lines read those values
 * afterwards, so the order of steps matters. FormatMinutes turns minute counts into the short
 * labels used in the "today" line. The notification helpers are separate: they read IsVirtual, or
 * only their argument, so they can be called at any time after From.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Clients;
using Veldetro.Core.Users;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// Builds the account card from a user's stats.
    /// </summary>
    public sealed class AccountCardModel
    {
        /// <summary>
        /// Every text property starts as an empty string, and From overwrites each one, so a card
        /// built by From never holds null text.
        /// </summary>
        public string Greeting { get; private set; } = "";
        public string Today { get; private set; } = "";
        public string Habit { get; private set; } = "";
        public string GoalTitle { get; private set; } = "";
        public string FadingSkills { get; private set; } = "";
        /// <summary>
        /// Capped at the daily target in From: with 45 minutes played against a 30-minute target
        /// this holds 30.
        /// </summary>
        public double GoalMinutes { get; private set; }
        public uint GoalTarget { get; private set; }
        public uint WeekCount { get; private set; }
        public bool ShowFreeze { get; private set; }
        public bool IsVirtual { get; private set; }
        public bool ShowSubscription { get; private set; }
        /// <summary>
        /// Newest achievement first; achievements with the same CreatedAt are ordered by Id, so the
        /// order is stable between calls.
        /// </summary>
        public IReadOnlyList<UserAchievement> Achievements { get; private set; } = Array.Empty<UserAchievement>();
        public AccountCardTargets Targets { get; private set; } = new AccountCardTargets();
        public IReadOnlyList<Recommendation> Next { get; private set; } = Array.Empty<Recommendation>();

        public const string SignupLabel = "Create an account";
        public const string LoginLabel = "Login";

        /// <summary>Title of the push-notification section.</summary>
        public const string NotificationsTitle = "Browser notifications";

        /// <summary>
        /// The label names the action to take, so it is the opposite of the current state.
        /// </summary>
        public static string NotificationsLabel(bool subscribed)
            => subscribed ? "Turn off notifications" : "Enable notifications";

        /// <summary>
        /// The section needs push support, and it is hidden for virtual users whatever the browser
        /// supports.
        /// </summary>
        public bool ShowsNotifications(bool pushSupported) => pushSupported && !IsVirtual;

        public static AccountCardModel From(
            TuneUser user,
            IReadOnlyList<Recommendation> next,
            DateTime now,
            INativeStoreClient client = null)
        {
            // The roles are compared by their numeric value: any role at or below Virtual counts
            // as virtual, and ShowSubscription is its exact complement, further hidden on
            // native-store builds when a client is given. Targets are clamped through
            // PracticeTargets, while GoalTarget keeps the raw daily minutes.
            var stats = user.Stats;
            var model = new AccountCardModel
            {
                IsVirtual = (int)user.Role <= (int)TuneUserRole.Virtual,
                ShowSubscription = (int)user.Role > (int)TuneUserRole.Virtual
                    && (client == null || !client.IsNativeStoreBuild),
                Achievements = user.Achievements
                    .OrderByDescending(a => a.CreatedAt)
                    .ThenBy(a => a.Id).ToArray(),
                Next = next.ToArray(),
                Targets = new AccountCardTargets
                {
                    MinutesPerDay = PracticeTargets.ClampMinutes(stats.TargetPerDayMinutes),
                    DaysPerWeek = PracticeTargets.ClampDays(stats.TargetPerWeekDays),
                },
                GoalTarget = stats.TargetPerDayMinutes,
                GoalMinutes = Math.Min(stats.MinutesPlayedToday, stats.TargetPerDayMinutes),
                WeekCount = stats.PracticeDaysThisWeek,
            };
            // This reads IsVirtual, so it must come after the initializer has set that flag.
            model.Greeting = model.IsVirtual ? "Welcome, stranger..." : "Welcome, " + user.Username;

            // Only non-virtual users get the coin line, and it ends in a newline: 1 gives "1
            // coin", and 3 gives "3 coins".
            var today = model.IsVirtual ? ""
                : $"You have {user.Coins} coin{(user.Coins == 1 ? "" : "s")} (for PDFs)\n";
            // The activity wording depends on the minutes: zero total minutes gives "Nothing
            // played today", and 12.3 minutes played with 90 minutes jammed gives "13 min playing
            // & 1.5 hr jamming today". If the total is positive but neither part is, nothing is
            // added.
            if (stats.TotalMinutesToday <= 0)
                today += "Nothing played today";
            else if (stats.MinutesPlayedToday > 0 && stats.MinutesJammedToday > 0)
                today += FormatMinutes(stats.MinutesPlayedToday) + " playing & "
                    + FormatMinutes(stats.MinutesJammedToday) + " jamming today";
            else if (stats.MinutesPlayedToday > 0)
                today += FormatMinutes(stats.MinutesPlayedToday) + " playing today";
            else if (stats.MinutesJammedToday > 0)
                today += FormatMinutes(stats.MinutesJammedToday) + " jamming today";
            // Trim removes the coin line's trailing newline when no activity text follows it.
            model.Today = today.Trim();

            // The streak length comes from StreakRules; freezes add " · 2 freezes", and a positive
            // weekly target adds, for example, " · 3/5 days this week".
            var streak = stats.StreakDay > 0
                ? $"{StreakRules.StreakDays(stats.StreakDay)}-day streak"
                : "Start a streak today";
            var freezes = stats.StreakFreezes > 0
                ? $" · {stats.StreakFreezes} freeze{(stats.StreakFreezes == 1 ? "" : "s")}" : "";
            var week = stats.TargetPerWeekDays > 0
                ? $" · {model.WeekCount}/{stats.TargetPerWeekDays} days this week" : "";
            // For example, 1 gives "1 skill is fading…" and 3 gives "3 skills are fading…"; the
            // line is empty when the count is zero.
            model.FadingSkills = stats.FadingSkills > 0
                ? $"{stats.FadingSkills} skill{(stats.FadingSkills == 1 ? " is" : "s are")} fading — two minutes brings one back" : "";
            // The fading-skills text goes on its own line, and only when it is non-empty.
            model.Habit = streak + freezes + week + (model.FadingSkills.Length > 0 ? "\n" + model.FadingSkills : "");

            // The cast truncates the minutes, so 29.9 of 30 shows as "29/30 min".
            model.GoalTitle = $"Today's goal: {(int)model.GoalMinutes}/{model.GoalTarget} min";
            // The freeze offer needs a non-virtual user, an active streak and at least 5 coins.
            model.ShowFreeze = !model.IsVirtual && stats.StreakDay > 0 && user.Coins >= 5;
            return model;
        }

        // Fractional hours from an hour up.
        private static string FormatMinutes(double minutes)
        {
            // For zero or less this gives "No time", and under one minute "Mere seconds". Under an
            // hour the minutes are rounded up, so 12.1 gives "13 min". From an hour up it gives
            // hours with one or two decimals, so 90 gives "1.5 hr" and 100 gives "1.67 hr".
            if (minutes <= 0) return "No time";
            if (minutes < 1) return "Mere seconds";
            if (minutes < 60) return $"{(int)Math.Ceiling(minutes)} min";
            return $"{minutes / 60:0.0#} hr";
        }
    }

    /// <summary>
    /// Holds the clamped daily-minute and weekly-day targets; unlike the card, both properties can
    /// be set by any caller.
    /// </summary>
    public sealed class AccountCardTargets
    {
        public uint MinutesPerDay { get; set; }
        public uint DaysPerWeek { get; set; }
    }
}
