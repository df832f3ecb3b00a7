/*
 * Stores one graded result of a completed attempt for a single playable: a chunk when
 * PlayableIndex is positive, the full score at zero, or a segment when negative. The static
 * factories build these records from a GradedAttempt. ForAttemptedChunks makes one record per
 * chunk inside the attempt's beat range that has graded marks, ForChunk times only those marks,
 * and ForAttempt times the whole attempt. Each factory goes through the private constructor, which
 * copies the part, score, user and attempt links, converts seconds to minutes, fills the graded
 * children and rolls them up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.PracticePlanning
{
    [ApiDocs("Each time an attempt is completed, there is one of these for each MeasureIndex, plus one for the whole Score")]
    [ApiIndex(nameof(Points))]
    [ApiIndex(nameof(PlayableIndex))]
    [ApiIndex(nameof(UserId), nameof(ScorePartScoreId), nameof(ScorePartId), nameof(PlayableIndex))]
    [Table("UserScoreHistories")]
    public class UserScoreHistory : GradedBase, IUserScoreHistory, ICreatedAt, IAmOwned<TuneUser>
    {
        // For returning lists
        public UserScoreHistory() : base(null, null, null)
        {
        }

        /// <summary>
        /// The time argument is in seconds and is stored as minutes, so 90 seconds becomes 1.5;
        /// each record gets a fresh 16-character id.
        /// </summary>
        private UserScoreHistory(GradedAttempt attempt, long playableIndex, TuneUser user, decimal time, params GradedMark[] gradedMarks) : base(attempt.Context, attempt.Options, ModelId.GenerateId(16))
        {
            PlayableIndex = playableIndex;
            Skill = attempt.Options.Skill;
            UserId = user.Id;
            User = user;

            ScorePartId = attempt.ExpectedScorePartId;
            ScorePart = attempt.ExpectedScorePart;
            ScorePartScoreId = attempt.ExpectedScorePartScoreId;
            ScorePartScore = attempt.ExpectedScorePartScore;

            GradedAttempt = attempt;
            GradedAttemptId = attempt.Id;
            MinutesPlayed = (double) (time / 60m);
            CreatedAt = ZEnv.Now;

            // A positive index is a chunk, so it keeps the marks passed in; zero or a negative
            // index takes every graded child of the attempt instead.
            if (playableIndex > 0)
            {
                // Store these
                _children.AddRange(gradedMarks.Cast<IGradedObject>().ToList());
            }
            else
            {
                _children.AddRange(attempt.GradedChildren);
            }
            
            ((IGradedObject) this).RollupChildren(null);
        }

        public static UserScoreHistory ForChunk(ScoreChunk chunk, GradedAttempt attempt, TuneUser user, params GradedMark[] gradedMarks)
        {
            // Play time comes from the played notes of all the given marks flattened together and
            // adjusted by the attempt's speed option.
            return new UserScoreHistory(attempt, chunk.PlayableIndex, user, Graded.Grading.GetSecondsPlayed(gradedMarks.SelectMany(m => m.PlayedNotes),attempt.Options.Speed), gradedMarks);

        }

        public static UserScoreHistory ForAttempt(GradedAttempt attempt, TuneUser user)
        {
            // Uses the attempt's own playable index and its whole play time, with no marks.
            return new UserScoreHistory(attempt, attempt.Options.PlayableIndex, user, Graded.Grading.GetSecondsPlayed(attempt), new GradedMark[0]);
        }

        /// <summary>
        /// Throws ArgumentException when no chunk of the part falls within the beat range. Chunks
        /// in range that have no marks are dropped, so the list can be shorter than the chunks in
        /// range, or empty.
        /// </summary>
        public static List<UserScoreHistory> ForAttemptedChunks(GradedAttempt attempt, TuneUser user)
        {
            var gradedMarks = attempt.AllMarks.ToList();
            // Chunks from every segment of the part are flattened into one list before the beat
            // range filter is applied.
            var attemptedChunks = attempt.ExpectedScorePart.Segments
                .SelectMany(s => s.Chunks)
                .Where(c => SongBeatSpans.IsWithinBeatConstraint(c, attempt.Options.BeatRange))
                .ToList();
            if (!attemptedChunks.Any())
            {
                throw new ArgumentException($"Part {attempt.ExpectedScorePart.Id} had no chunks within the beat range");
            }
            return attemptedChunks
                .Select(c =>
                {
                    // A mark whose ChunkId is null compares as null rather than true, so it never
                    // matches any chunk.
                    var marks = gradedMarks.Where(m => m.ExpectedMark.ChunkId?.Equals(c.Id) == true).ToArray();
                    if (!marks.Any())
                    {
                        // This means the chunk was practiced as a continuation of the prior note
                        return null;
                    }
                    return ForChunk(c, attempt, user, marks);
                })
                .Where(h => h != null)
                .ToList();

        }

        [MaxLength(255)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        /// <summary>
        /// For a negative value, -1 is the first segment; see GetScoreSegmentUuid.
        /// </summary>
        [ApiDocs("Neg=Segment, 0=FullScore, Pos=Chunk")]
        public long PlayableIndex { get; set; }

        [NotMapped]
        public string PlayableUuid => this.GetPlayableUuid();


        [ApiDocs("Reflects the skill level from the attempt")]
        public SkillLevel Skill { get; set; }

        [MaxLength(16)]
        public string ScorePartId { get; set; }

        [OutputIgnore]
        public ScorePart ScorePart { get; set; }

        internal override IScoreComponent ScoreComponent => ScorePart;

        [MaxLength(128)]
        public string ScorePartScoreId { get; set; }

        [OutputIgnore]
        public Score ScorePartScore { get; set; }

        public DateTime CreatedAt { get; set; }


        [MaxLength(128)]
        [ForeignKey(nameof(GradedAttempt))]
        public string GradedAttemptId { get; set; }

        public GradedAttempt GradedAttempt { get; set; }

        [ApiDocs("Time actually playing songs")]
        [Observable]
        public double MinutesPlayed { get; set; }

         public ScoringOutcome Outcome { get; set; }



        #region Children

        /// <summary>
        /// Filled only by the private constructor; the parameterless constructor leaves it empty.
        /// </summary>
        private readonly List<IGradedObject> _children = new();
        [NotMapped]
        public override List<IGradedObject> GradedChildren => _children;

        #endregion


        #region ResultsFor

        /// <summary>
        /// Delegates to the linked attempt, so GradedAttempt must be loaded before this is read.
        /// </summary>
        [NotMapped]
        public override List<PlayedNote> PlayedNotes => GradedAttempt.PlayedNotes;


        #endregion

        /// <summary>
        /// Re-runs the child rollup, limited to the given range when one is passed.
        /// </summary>
        public override void RollupRange(IScoreTimeRange timeRange = null)
        {
            ((IGradedObject) this).RollupChildren(timeRange);
        }

        public override string ToString() => $"<Outcome={Outcome} {Skill} score={Score} dur={MinutesPlayed}min />";
    }
}
