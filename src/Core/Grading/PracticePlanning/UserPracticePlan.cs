/*
 * Holds a user's practice targets for one instrument and owns the per-day practice rows recorded
 * under it. GetPracticeDay is how a day row is reached: it looks in the loaded PracticeDays list
 * first, then queries the data context. Only when neither has today's row does it create one,
 * linked to this plan and user and continuing the streak from yesterday's row. A new row is added
 * to the list and the context but not saved here, so the caller's save persists it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Songs;

namespace Veldetro.Core.Grading.PracticePlanning
{
    [ApiDocs("A learner's practice targets for one instrument, and the days practised under them")]
    [Table("PracticePlans")]
    public class UserPracticePlan : ModelId, IAmOwned<TuneUser>, ITimeStampData
    {
        public UserPracticePlan() : base(null, null)
        {
        }

        [ApiFormat("Full")]
        public Task<TuneUser> GetUser() => ResolveLocalId<TuneUser>(nameof(User)).Required();

        public string Name { get; set; }

        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        public InstrumentType InstrumentType { get; set; }

        [MaxLength(128)]
        public string SetListId { get; set; }
        public UserSetList SetList { get; set; }

        public uint TargetPerDayMinutes { get; set; }
        public uint TargetPerWeekDays { get; set; }
        public uint BreakEveryMinutes { get; set; }
        public uint MaxMinutesPerSong { get; set; }
        public uint MaxMinutesPerWarmUp { get; set; }

        [ApiDocs("Minutes of warm-up in one key signature before another key is chosen")]
        public uint KeySignatureWarmUpMinutes { get; set; }

        public uint StreakFreezes { get; set; }

        [OutputIgnore]
        public List<UserPracticeDay> PracticeDays { get; set; } = new List<UserPracticeDay>();

        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeactivatedAt { get; set; }

        /// <summary>
        /// Today's practice day under this plan, created on the first practice of the day; it
        /// carries the streak on when the plan was practised the day before.
        /// </summary>
        public async Task<UserPracticeDay> GetPracticeDay()
        {
            var dayNum = UserPracticeDay.ToDayNum(ZEnv.Now);
            // The loaded list is checked before the database so that a day created earlier in this
            // context, and not yet saved, is found rather than created a second time.
            var day = PracticeDays.FirstOrDefault(d => d.DayNum == dayNum)
                      ?? await Context.QueryFor<UserPracticeDay>()
                                      .Filter(d => d.PracticePlanId == Id && d.DayNum == dayNum)
                                      .LoadDataModelAsync();
            if (day != null)
            {
                // A row found only by the query is added to the list, so later calls in the same
                // context find it without another query.
                if (!PracticeDays.Contains(day)) PracticeDays.Add(day);
                return day;
            }

            // Yesterday is looked up the same way. With no row for it the streak restarts at 1; a
            // StreakDay of 4 yesterday gives 5 today.
            var yesterday = PracticeDays.FirstOrDefault(d => d.DayNum == dayNum - 1)
                            ?? await Context.QueryFor<UserPracticeDay>()
                                            .Filter(d => d.PracticePlanId == Id && d.DayNum == dayNum - 1)
                                            .LoadDataModelAsync();
            // The new row gets both the foreign keys and the navigation objects, so it can be used
            // before it is saved.
            day = Context.CreateModelId<UserPracticeDay>(null);
            day.DayNum = dayNum;
            day.StreakDay = (yesterday?.StreakDay ?? 0) + 1;
            day.UserId = UserId;
            day.User = User;
            day.PracticePlanId = Id;
            day.PracticePlan = this;
            day.CreatedAt = ZEnv.Now;
            PracticeDays.Add(day);
            await Context.Data.AddAsync(day);
            return day;
        }
    }
}
