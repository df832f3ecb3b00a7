/*
 * Tracks one user's practice of a single score part inside a practice session and adds up what
 * each completed attempt contributes. Attempts are made through CreateAttempt, which numbers them
 * with AttemptCount. They are later passed to AddCompletedAttempt, which builds their score
 * histories, caps their play time by the session's age, adds the minutes to this record, the
 * practice session and its day, and emits play and grading metrics. GetNextGradingOptions derives
 * the next options from a stored skill record, and two lazy properties keep a parsed key signature
 * and exercise preparation in step with their stored columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Auth;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.PracticePlanning
{
    [ApiDocs("Practice of a specific score within a practiceSession")]
    [Table("PracticeScores")]
    public class UserScoreSession : ModelId, IAmOwned<TuneUser>, ITimeStampData
    {
        public UserScoreSession() : base(null, null)
        {
        }

        /// <summary>
        /// The query asks only for the skill record at playable index -1 for this user, score and
        /// part. The options come from the part, with that record's skill applied on top.
        /// </summary>
        public async Task<GradingOptions>  GetNextGradingOptions()
        {
            // Determine what settings the user should use for this
            var userSkillSong = await UserScoreHistories
                .FilterScorePart<UserSkillSong>(Context.QueryFor<UserSkillSong>(), UserId, ScorePartScoreId, ScorePartId, new []{-1L})
                .LoadDataModelAsync();
            // With no stored record the user is graded as a total beginner.
            var skill = userSkillSong?.Skill ?? SkillLevel.TotalBeginner;
            ZContexts.Debug(Log, "[SKILL] selected {state} for {scoreId} - {partId} - {userId}", userSkillSong, ScorePartScoreId, ScorePartId, UserId);

            
            // ScorePart must be loaded here, because the options are built from it.
            return ScorePart.ToGradingOptions().WithSkillLevel(skill);
        }
        [ApiFormat]
        public GradingOptions NextGradingOptions { get; set; }

        [OutputIgnore]
        public List<GradedAttempt> Attempts { get; set; } = new List<GradedAttempt>();

        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        [MaxLength(128)]
        [ForeignKey(nameof(PracticeSession))]
        public string PracticeSessionId { get; set; }
        [ApiFormat]
        public Task<UserPracticeSession> GetPracticeSession() => ResolveLocalId<UserPracticeSession>(nameof(PracticeSession)).Required();
        public UserPracticeSession PracticeSession { get; set; }

        [MaxLength(16)]
        public string ScorePartId { get; set; }
        [OutputIgnore]
        public ScorePart ScorePart { get; set; }

        [MaxLength(128)]
        public string ScorePartScoreId { get; set; }
        [OutputIgnore]
        public Score ScorePartScore { get; set; }

        [ApiDocs("Tracking so client can index attempts easily")]
        public int AttemptCount { get; set; }

        [ApiDocs("Time playing this score (score might be Song or Exercise)")]
        [Observable]
        public double Minutes { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }
        
        [ApiDocs("The singular key signature")]
        public ushort WarmUpKeySig { get; set; }

        private KeySignature _keySignature;
        [ApiDocs]
        [NotMapped]
        [JsonIgnore]
        public KeySignature WarmUpKeySignature
        {
            // Zero in WarmUpKeySig means no key signature. A null result is not cached by ??=, so
            // it is re-evaluated on the next read. Once an object is cached, later direct writes
            // to WarmUpKeySig are not reflected here.
            get => _keySignature ??= WarmUpKeySig == 0
                ? null
                : new KeySignature(WarmUpKeySig);
            set
            {
                // The setter keeps the stored numeric column and the cached object in step,
                // writing 0 for null.
                WarmUpKeySig = value != null
                    ? value.Numeric
                    : (ushort) 0;
                _keySignature = value;
            }
        } 

        public LessonChallenge LessonChallenge { get; set; }
        [MaxLength(128)]
        public string LessonChallengeId { get; set; }

        [MaxLength(65536)]
        public string ExercisePreparationJson { get; set; }

        private ExercisePreparation _preparation;
        [NotMapped]
        [JsonIgnore]
        [OutputIgnore]
        [InputIgnore]
        public ExercisePreparation ExercisePreparation
        {
            // Blank or whitespace JSON reads as null. Parsed JSON is cached, so a later direct
            // write to ExercisePreparationJson is not picked up until the property is set again.
            get => _preparation ??= string.IsNullOrWhiteSpace(ExercisePreparationJson)
                ? null
                : ExercisePreparation.Parse(ExercisePreparationJson);
            set
            {
                _preparation = value;
                // Setting the property re-serializes the JSON column so both stay consistent.
                ExercisePreparationJson = value == null ? null : ExercisePreparation.Serialize(value);
            }
        }

        /// <summary>
        /// User, PracticeSession and PracticeSession.PracticeDay must be loaded. ForAttemptedChunks
        /// throws when no chunk lies in the beat range, and that happens before any totals or
        /// metrics change.
        /// </summary>
        public void AddCompletedAttempt(GradedAttempt attempt)
        {
            // We can archive the history we will use here to help define what to practice next
            // Track this history for the playableIndexes
            attempt.ScoreHistories.AddRange(UserScoreHistory.ForAttemptedChunks(attempt, User).ToArray());

            // A whole-playable attempt gets one more history at its own playable index, next to
            // the per-chunk ones.
            if (attempt.Options.IsEntirePlayable)
            {
                attempt.ScoreHistories.Add(UserScoreHistory.ForAttempt(attempt, User));    
            }

            // Having no histories is logged as an error, but processing goes on and the attempt is
            // still counted.
            if (!attempt.ScoreHistories.Any())
            {
                // If it is entire SCore or chunk mode, score history should still be created
                ZContexts.Error(Log, "[ATTEMPT] failed to create any score history for {id} {@attempt}", attempt.Id, attempt);
            }
            

            
            // Track the latest attempt
            Attempts.Add(attempt);
            

            // To which minutes played attributes do we assign points and duration
            var attemptMinutes = BoundedSeconds(Graded.Grading.GetSecondsPlayed(attempt), CreatedAt, ZEnv.Now);
            // attemptMinutes actually holds seconds, capped by BoundedSeconds to the session's age
            // plus one. For example, 300 played seconds in a session created 120 seconds ago caps
            // to 121 seconds, which is about 2.02 minutes.
            attempt.Minutes = (double) (attemptMinutes / 60);

            // This is read before this attempt's minutes are added. A session counts as
            // first-submitted while its minutes are still zero, so a zero-length attempt leaves
            // the next one counted as first too.
            var firstSubmit = PracticeSession.MinutesPlayed <= 0;

            // With a warm-up key signature, the minutes go to that key's daily total and the
            // session warm-up. Without one, only a warm-up focus adds them to the session warm-up.
            if (WarmUpKeySignature != null)
            {
                // Update the key signature playing time as well
                PracticeSession.PracticeDay.AddKeySignatureWarmUpMinutes(WarmUpKeySignature, attempt.Minutes);
                PracticeSession.MinutesWarmup += attempt.Minutes;
            }
            else if(attempt.Options.Focus.HasFlag(GradingGroup.WarmUp))
            {
                PracticeSession.MinutesWarmup += attempt.Minutes;
            }

            // The same minutes are added to the day, the session and this score record.
            PracticeSession.PracticeDay.MinutesPlayed += attempt.Minutes;
            
            PracticeSession.MinutesPlayed += attempt.Minutes;           
            Minutes += attempt.Minutes;

            // Track how many attempts made for the day
            PracticeSession.PracticeDay.AttemptsMade++;

            // The same traffic tags are applied to every metric below.
            var tags = AuthMutation.TrafficTags(Context, User);

            // Track playing time metrics
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.PlayTimeGroup}.attempt", (double) attemptMinutes, tags);
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.PlayPointsGroup}.attempt", attempt.Points, tags);
            // This rate is points per bounded second, and it is reported as zero when no time was
            // counted, which avoids dividing by zero.
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.PlayPointsGroup}.rate", attemptMinutes > 0 ? (double)((decimal) attempt.Points / attemptMinutes) : 0d, tags);
            // Score, accuracy, timing and dynamics are each reported divided by 100.
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.PlayScoreGroup}.attempt", attempt.Score / 100d, tags);

            // Track overall playtime increasing
            ZMetrics.IncrementMetric(attempt, $"{ZMetrics.PlayTimeGroup}.total", (int) attemptMinutes, tags);
            if (firstSubmit)
            {
                // Counts the session as complete only on the submit that first gives it playing
                // minutes.
                ZMetrics.IncrementMetric(attempt, $"{ZMetrics.PlaySessionGroup}.complete", 1, tags);
            }

            // Track the practice time gauge metric
            ZMetrics.GaugeMetric(PracticeSession, $"{ZMetrics.Root}.practice.minutes", PracticeSession.MinutesPlayed, tags);

            // Track how many notes hit at various levels
            ZMetrics.IncrementMetric(attempt, $"{ZMetrics.GradeNotesGroup}.hit", (int) attempt.NotesHit, tags);
            // Missed notes are the expected note count minus the notes hit.
            ZMetrics.IncrementMetric(attempt, $"{ZMetrics.GradeNotesGroup}.missed", (int) (attempt.NoteCount - attempt.NotesHit), tags);
            ZMetrics.IncrementMetric(attempt, $"{ZMetrics.GradeNotesGroup}.extra", (int) attempt.NotesExtra, tags);

            // Track scoring scores
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.GradeScoresGroup}.accuracy", attempt.Accuracy / 100d, tags);
            ZMetrics.HistogramMetric(attempt, $"{ZMetrics.GradeScoresGroup}.timing", attempt.Timing / 100d, tags);
            // The dynamics histogram is recorded only for skill levels that have dynamics enabled.
            if (SkillLevels.AreDynamicsEnabled(attempt.Options.Skill))
            {
                // Range of skills have dynamics enabled
                ZMetrics.HistogramMetric(attempt, $"{ZMetrics.GradeScoresGroup}.dynamics", attempt.Dynamics / 100d, tags);
            }
        }

        /// <summary>
        /// Returns the smaller of span and one second plus the seconds since the session was
        /// created. A 90-second span in a 30-second-old session gives 31. If now is before the
        /// creation time, the elapsed part floors at zero, so the cap is 1.
        /// </summary>
        internal static decimal BoundedSeconds(decimal span, DateTime sessionCreatedAt, DateTime now)
        {
            // Would use Math.Clamp, but it is not available in this csharp version...
            return Math.Min(span, decimal.One + (decimal) Math.Max(0, (now - sessionCreatedAt).TotalSeconds));
        }

        internal GradedAttempt CreateAttempt(SkillLevel skill)
        {
            // Builds the part's default grading options at the given skill level.
            return CreateAttempt(ScorePart.ToGradingOptions().WithSkillLevel(skill));
        }

        /// <summary>
        /// Changes the caller's options by assigning a 16-character id when theirs is blank. The
        /// attempt id comes from the current AttemptCount, which is then incremented. The feedback
        /// passing level comes from the lesson challenge, or total beginner when there is none.
        /// </summary>
        internal GradedAttempt CreateAttempt(GradingOptions options, DrillDown dd = null)
        {
            // When attempts are created, auto-generate an Id if not set
            if (string.IsNullOrWhiteSpace(options.Id))
            {
                options.Id = ModelId.GenerateId(16);
            }


            var attempt = CreateChildModelId<GradedAttempt, string>(AttemptCount++.ToString());
            attempt.LoadScorePartGrading(ScorePart, options, dd);
            attempt.FeedbackPassingLevel = LessonChallenge?.PassingLevel ?? SkillLevel.TotalBeginner;

            return attempt;
        }
    }
}
