/*
 * Stores one user's practice totals for one UTC day under one practice plan, keyed by a day number
 * counted from the Unix epoch. The plan finds and creates these rows by that number and carries
 * the streak on from the row of the day before. Warm-up minutes are kept both as a running total
 * and per key signature in one delimited text field, which AddKeySignatureWarmUpMinutes parses,
 * updates and writes back in a single step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.PracticePlanning
{
    [ApiDocs("One calendar day (UTC) of practice under a practice plan")]
    [Table("PracticeDays")]
    public class UserPracticeDay : ModelId, IAmOwned<TuneUser>, ITimeStampData
    {
        public UserPracticeDay() : base(null, null)
        {
        }

        [ApiFormat("Full")]
        public Task<TuneUser> GetUser() => ResolveLocalId<TuneUser>(nameof(User)).Required();

        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        [MaxLength(128)]
        [ForeignKey(nameof(PracticePlan))]
        public string PracticePlanId { get; set; }
        public UserPracticePlan PracticePlan { get; set; }

        [ApiDocs("Days since 1970-01-01 (UTC)")]
        public uint DayNum { get; set; }

        [ApiDocs("How many days in a row, this one included, the plan was practised")]
        public uint StreakDay { get; set; }

        public uint AttemptsMade { get; set; }
        public uint ScoresOpened { get; set; }
        public double MinutesPlayed { get; set; }
        public double MinutesWarmup { get; set; }

        [ApiDocs("Warm-up minutes by key signature, as numeric key=minutes pairs separated by ';'")]
        public string KeySignatureTime { get; set; }

        [OutputIgnore]
        public List<UserPracticeSession> Sessions { get; set; } = new List<UserPracticeSession>();

        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// Counts whole calendar days because the time of day is dropped before subtracting, so
        /// 1970-01-03 at 23:59 gives 2, the same as at 00:00. The DateTime's Kind is not checked;
        /// its own calendar date is used.
        /// </summary>
        public static uint ToDayNum(DateTime utc) => (uint)(utc.Date - DateTime.UnixEpoch.Date).TotalDays;

        public void AddKeySignatureWarmUpMinutes(KeySignature key, double minutes)
        {
            // Rebuilds the map from the stored text, so "0=5;2=7.5" gives {0: 5, 2: 7.5}. Pieces
            // without exactly one '=' are dropped, and a key repeated in the text makes
            // ToDictionary throw. The invariant culture keeps the decimal point the same on any
            // server locale.
            var times = (KeySignatureTime ?? "")
                        .Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(p => p.Split('='))
                        .Where(p => p.Length == 2)
                        .ToDictionary(p => p[0], p => double.Parse(p[1], CultureInfo.InvariantCulture));
            var k = key.Numeric.ToString(CultureInfo.InvariantCulture);
            // A key not yet present starts from 0: adding 3 minutes for key 2 to "2=7.5" gives
            // 2=10.5, and adding them for key 1 adds 1=3.
            times[k] = times.GetValueOrDefault(k) + minutes;
            MinutesWarmup += minutes;
            KeySignatureTime = string.Join(";", times.Select(t => t.Key + "=" + t.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
