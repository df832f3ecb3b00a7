/*
 * Builds a user's daily and weekly practice summary and enforces a weekly minutes cap. Callers set
 * User, DayNum and WeekStart first. Compute then fills in the jam-session minutes and calls
 * ComputeHabit, which sets goals, the streak, weekly practice days and fading skills.
 * EnsureDailyCap compares TotalMinutesThisWeek with MaxWeeklyMinutes; that limit depends on the
 * environment and on the user's role through IsStaff. Neither Compute nor ComputeHabit sets
 * TotalMinutesThisWeek, so the check uses whatever value it already holds. Going over the cap
 * records an analytics event and then throws a refusal.
 */
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Veldetro.Core.Users.Stats
{
    public class TuneUserStats : TransientObject
    {
        /// <summary>
        /// No-cap experiment key
        /// </summary>
        public const string CapExperimentKey = "cap-rework";

        /// <summary>
        /// Day number across all time
        /// </summary>
        public uint DayNum { get; set; }

        /// <summary>
        /// Total minutes played today
        /// </summary>
        public double MinutesPlayedToday { get; set; }

        /// <summary>
        /// Minutes played today as part of jam sessions
        /// </summary>
        public double MinutesJammedToday { get; set; }

        /// <summary>
        /// Total minutes today
        /// </summary>
        public double TotalMinutesToday { get; set; }
        /// <summary>
        /// Day number for the beginning of the previous 7 days
        /// </summary>
        public uint WeekStart { get; set; }

        /// <summary>
        /// Total minutes played in the previous 7 days
        /// </summary>
        public double MinutesPlayedThisWeek { get; set; }

        /// <summary>
        /// Minutes played in the previous 7 days as part of jam sessions
        /// </summary>
        public double MinutesJammedThisWeek { get; set; }

        /// <summary>
        /// Total minutes for previous 7 days
        /// </summary>
        public double TotalMinutesThisWeek { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("Earlier consecutive practice days; 2 is a three-day streak. 0 when neither today nor yesterday was practiced")]
        public uint StreakDay { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("Today's goal, from the active practice plan")]
        public uint TargetPerDayMinutes { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("This week's goal, from the active practice plan")]
        public uint TargetPerWeekDays { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("Days this week with any practice")]
        public uint PracticeDaysThisWeek { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("Streak freezes in hand")]
        public uint StreakFreezes { get; set; }

        [IZ.Core.Data.Attributes.ApiDocs("Key and chord skills that have decayed below their best level — each is two minutes from refreshed")]
        public int FadingSkills { get; set; }



        /// <summary>
        /// Returns the weekly cap in minutes, or null for no cap, and is left out of output,
        /// mapping and JSON. In production the cap is 30 and on staging it is 1. Staff are never
        /// capped. A Moderator-or-higher role lifts the cap only outside staging, so a staging
        /// moderator who is not staff is capped at 1.
        /// </summary>
        [IZ.Core.Data.Attributes.OutputIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Text.Json.Serialization.JsonIgnore]
        public double? MaxWeeklyMinutes
        {
            get
            {
                var isStaging = Context.App.Env == ZEnvironment.Staging;

                if (isStaging && IsStaff)
                    return null;

                var max = isStaging ? (double)1 : (double)30;
                return IsStaff || (!isStaging && User.Role >= ZSecurityRole.Moderator) ? null : max;
            }
        }

        /// <summary>
        /// True when the user's role is Admin or higher. It is also true when the current request's
        /// identity is this same user and its principal holds the Moderator or Admin role. A
        /// request made by another user never makes this user staff.
        /// </summary>
        private bool IsStaff
        {
            get
            {
                if (User.Role >= ZSecurityRole.Admin)
                    return true;
                var id = Context.CurrentIdentity;
                // With no identity, or no user on it, the left side is null, so the comparison
                // differs and this returns false.
                if (id?.IZUser?.Id != User.Id)
                    return false;
                return id.Principal.IsInRole("Moderator") || id.Principal.IsInRole("Admin");
            }
        }

        /// <summary>
        /// Compute jam-session stats for a user from their current database state
        /// </summary>
        public async Task Compute()
        {
            var userId = User.Id;
            // Sums only this user's member rows stamped with today's DayNum, so other members'
            // minutes in the same session are left out; if nothing matches, the sum is 0.
            var jammedToday = from j in await User.GetJamSessions(1)
                              from member in j.Members
                              where member.UserId == userId && member.DayNum == DayNum
                              select member.MinutesConnected;
            MinutesJammedToday = jammedToday.Sum();

            // Runs the same join over GetJamSessions(7) and keeps rows whose DayNum is in
            // WeekStart..DayNum inclusive. If WeekStart is after DayNum, nothing matches and the
            // result is 0.
            var jammedThisWeek = from j in await User.GetJamSessions(7)
                                 from member in j.Members
                                 where member.UserId == userId && member.DayNum <= DayNum && member.DayNum >= WeekStart
                                 select member.MinutesConnected;
            MinutesJammedThisWeek = jammedThisWeek.Sum();

            await ComputeHabit(userId);
        }

        /// <summary>The user's qualifying practice streak, freezes and active goal, as of the last practice day.</summary>
        private async Task ComputeHabit( string userId )
        {
            var plans = await User.GetActivePracticePlans();
            // Uses the first active piano plan, or else the first plan of any kind; with no plan,
            // all three targets become 0.
            var plan = plans.FirstOrDefault(p => p.InstrumentType == Core.Songs.InstrumentType.Piano)
                ?? plans.FirstOrDefault();
            TargetPerDayMinutes = plan?.TargetPerDayMinutes ?? 0;
            TargetPerWeekDays = plan?.TargetPerWeekDays ?? 0;
            StreakFreezes = plan?.StreakFreezes ?? 0;

            // Guards the uint subtraction: at DayNum 0, subtracting 1 would wrap to uint.MaxValue,
            // so the window shrinks to day 0 alone.
            var past = DayNum == 0 ? 0 : DayNum - 1;
            // Sorts newest first, so when rows exist for both yesterday and today, today's row is
            // the one loaded.
            var last = await Context.QueryFor<Core.Grading.PracticePlanning.UserPracticeDay>()
                .Filter(d => d.UserId == userId && d.DayNum >= past && d.DayNum <= DayNum)
                .OrderByDescending(d => d.DayNum).LoadDataModelAsync();
            // A row for today keeps its stored StreakDay, and a row only for yesterday adds one.
            // For example, yesterday's StreakDay of 2 gives 3. No row on either day gives 0.
            StreakDay = last == null ? 0 : last.DayNum == DayNum ? last.StreakDay : last.StreakDay + 1;

            // Counts days in WeekStart..DayNum whose MinutesPlayed is above zero; rows with zero
            // minutes do not count.
            PracticeDaysThisWeek = (uint)await Context.QueryFor<Core.Grading.PracticePlanning.UserPracticeDay>()
                .Filter(d => d.UserId == userId && d.DayNum >= WeekStart && d.DayNum <= DayNum && d.MinutesPlayed > 0)
                .LoadCountAsync();

            // A skill counts as fading when Skill is below its SkillMax. Keys and chords are
            // counted in two queries and added together.
            var keys = await Context.QueryFor<Core.Skills.Levels.UserSkillKey>()
                .Filter(k => k.UserId == userId && k.Skill < k.SkillMax).LoadCountAsync();
            var chords = await Context.QueryFor<Core.Skills.Levels.UserSkillChord>()
                .Filter(k => k.UserId == userId && k.Skill < k.SkillMax).LoadCountAsync();
            FadingSkills = (int)keys + (int)chords;
        }

        /// <summary>
        /// Enforce the weekly usage cap (no-cap experiment aware, exempt states pass)
        /// </summary>
        /// <param name="beginnerPath">True when onboarding plays don't count against the cap</param>
        public async Task EnsureDailyCap( bool beginnerPath = false )
        {
            var wkMax = MaxWeeklyMinutes;
            // Passes when there is no cap or the total is at or under it. With a cap of 30, a
            // total of 30.0 passes and 30.5 goes on to the checks below.
            if (wkMax is null || TotalMinutesThisWeek <= wkMax.Value)
                return;

            // Only a beginner-path call can be exempt, through the experiment flag checked for the
            // current install's client id. With no current install, that id is null.
            if ((beginnerPath && Core.Experiments.ExperimentFlags.IsOn(CapExperimentKey,
                    User.CurrentRequestInstall?.ClientId, "control")))
                return; // no-cap experiment: exempt

            // The event is recorded before the throw, so the hit is logged even though the request
            // fails. For example, 31.7 minutes against a cap of 30 gives the description "31 of 30
            // minutes".
            await Core.Analytics.UserEvent.RecordAsync(Context, User, "cap_hit", new Core.Analytics.Events.HealthParams
            {
                Type = "DailyUsageCap",
                Fingerprint = $"weekly-minutes/{wkMax.Value}",
                Description = $"{(int)TotalMinutesThisWeek} of {wkMax.Value} minutes",
            });
            // The reason code is DailyUsageCap, but the limit compared above is the weekly total.
            throw new Api.TuneRefusalZException(Context, "Upgrade to play more this week!",
                Api.TuneErrorReason.DailyUsageCap);
        }

        /// <summary>
        /// Must be set before use, because MaxWeeklyMinutes, IsStaff, Compute and EnsureDailyCap
        /// all dereference it.
        /// </summary>
        internal TuneUser User { get; set; }
    }
}
