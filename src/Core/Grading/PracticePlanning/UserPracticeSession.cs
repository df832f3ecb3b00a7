/*
 * Records one sitting of practice on an instrument, owned by a user and attached to a practice
 * day, together with the per-score sessions played in it. Its flags are stored as an enum that is
 * hidden from output and exchanged as a plain number through FlagVal. IsReview is read from those
 * same flags.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Grading.PracticePlanning
{
    [ApiDocs("One sitting of practice on an instrument within a practice day")]
    [Table("PracticeSessions")]
    public class UserPracticeSession : ModelId, IAmOwned<TuneUser>, ITimeStampData
    {
        public UserPracticeSession() : base(null, null)
        {
        }

        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        [MaxLength(128)]
        [ForeignKey(nameof(PracticeDay))]
        public string PracticeDayId { get; set; }
        public UserPracticeDay PracticeDay { get; set; }

        public Task<UserPracticeDay> GetPracticeDay() => ResolveLocalId<UserPracticeDay>(nameof(PracticeDay)).Required();

        [ApiFormat("Full")]
        public Task<TuneUser> GetUser() => ResolveLocalId<TuneUser>(nameof(User)).Required();

        public InstrumentType InstrumentType { get; set; }

        [MaxLength(128)]
        public string InstrumentId { get; set; }
        public UserInstrument Instrument { get; set; }

        [OutputIgnore]
        public PracticeSessionFlags Flags { get; set; }

        /// <summary>
        /// Not a column of its own: it reads and writes the same Flags value as a uint, so setting
        /// FlagVal to 0 clears every flag. Because Flags is hidden from output, this is the form in
        /// which the flags appear there.
        /// </summary>
        [NotMapped]
        public uint FlagVal
        {
            get => (uint)Flags;
            set => Flags = (PracticeSessionFlags)value;
        }

        /// <summary>
        /// True when the Review bit is set, whatever other bits are set alongside it.
        /// </summary>
        [NotMapped]
        public bool IsReview => Flags.HasFlag(PracticeSessionFlags.Review);

        public double MinutesPlayed { get; set; }
        public double MinutesWarmup { get; set; }

        [ApiDocs("Seconds of review already credited to the practice day")]
        public double ReviewSecondsCredited { get; set; }

        [OutputIgnore]
        public List<UserScoreSession> ScoreSessions { get; set; } = new List<UserScoreSession>();

        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
    }
}
