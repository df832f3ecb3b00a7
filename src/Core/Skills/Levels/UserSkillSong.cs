/*
 * Tracks one user's rolling skill on a single playable unit of a score part: the whole part (index
 * 0), a segment (negative index) or a measure (positive index). Related history, measure and
 * segment rows are fetched through the resolver's batched LoadArray and cached in NotMapped lists.
 * RecordScore folds each new attempt into Skill and the bips Score, depending on whether the
 * attempt was played below, at or above the current level, and stamps the attempt's Outcome. Level
 * movement uses fixed fraction thresholds, and the size of each step comes from
 * ScorePart.IntroLevels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Auth;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Users;

namespace Veldetro.Core.Skills.Levels
{
    [ApiDocs("A rolled-up version of UserScoreHistory (one entry per user-measure tuple)")]
    [ApiKey(nameof(UserId), nameof(ScorePartScoreId), nameof(ScorePartId), nameof(PlayableIndex))]
    [ApiIndex(nameof(UserId), nameof(InstrumentType),
              nameof(PlayableIndex), nameof(ScorePartScoreId))] // For matching high scores to user history across score versions
    [ApiIndex(nameof(ScorePartScoreId), nameof(ScorePartId),
              nameof(PlayableIndex), nameof(Points))] // For matching high scores to user history across score versions
    [Table("UserSkillSongs")]
    public class UserSkillSong : UserSkill, IUserScoreHistory
    {
        #region Constants

        /// <summary>
        /// Fractions of a full score. At or above 0.95 moves up a level, and at or below 0.30 moves
        /// down. The 0.50 value is both the cutoff for failing below the current level and the
        /// score given after failing at it.
        /// </summary>
        public static readonly double LevelUpScore = 0.95;
        public static readonly double LevelDownScore = 0.30;
        public static readonly double LevelPriorFailScore = 0.50;

        #endregion Constants

        #region Properties

        /// <summary>
        /// These NotMapped lists are filled by the loaders below and passed back to LoadArray as
        /// already-loaded entries.
        /// </summary>
        [NotMapped] public List<UserScoreHistory> Histories { get; set; } = new List<UserScoreHistory>();
        [NotMapped] public List<UserSkillSong> Measures { get; set; } = new();
        [NotMapped] public List<UserSkillSong> Segments { get; set; } = new();

        [ApiDocs("Neg=Segment, 0=FullScore, Pos=Chunk")]
        public long PlayableIndex { get; set; }

        [MaxLength(16)]
        public string? ScorePartId { get; set; }
        
        [OutputIgnore]
        public ScorePart? ScorePart { get; set; }

        [JsonIgnore, Observable("playable_type")]
        public string PlayableType => PlayableIndex == 0  ? nameof(ScorePart) :
                                      PlayableIndex < 0   ? "Segment" :
                                      "Measure";

        [MaxLength(128)]
        public string? ScorePartScoreId { get; set; }
        
        [OutputIgnore]
        public Score? ScorePartScore { get; set; }

	    [ApiDocs("Get the history for this particular measure"), ApiFormat("History")]
	    public async Task<UserScoreHistory[]> GetHistories(int? limit = null)
	    {
		    // The cache key is prefixed with UserId so batches for different users stay apart. The
		    // batch query takes histories whose PlayableUuid is among the requested keys, newest
		    // first, grouped by playable uuid. This row requests its own playable uuid.
		    var histories = await Context.Resolver.LoadArray<string, UserScoreHistory>(
			    UserId + "Histories",
			    k => Context.Resolver.QueryFor<UserScoreHistory>()
			                .Filter(l => k.Contains(l.PlayableUuid))
			                .OrderByDescending(l => l.CreatedAt)
			                .LoadLookupAsync(l => 
				                                 UserScoreHistories.GetPlayableUuid(l)),
			    UserScoreHistories.GetPlayableUuid(this), Histories);
		    return (Histories = histories.ToList()).ToArray();
	    }

	    /// <summary>
	    /// `dir` selects the kind of row: positive loads measures, negative loads segments, zero
	    /// loads full-part rows. Each key is split with ModelId.RemoveLastChild on "-", where Item1
	    /// is the part id and Item2 the score id. The filter accepts any listed score id together
	    /// with any listed part id. The lookup on GetScorePartUuid then assigns rows back to their
	    /// keys. UserId comes from this instance, not from the keys.
	    /// </summary>
	    private Task<TD[]> GetEntries<TD>(string key, List<TD> existing, int dir)
		    where TD : DataObject, IUserScoreHistory
	    {
		    return Context.Resolver.LoadArray<string, TD>(
			                  // Append UserId to the cache key for the load context
			                  UserId + key,
			                  async keys =>
			                  {
				                  var scoreIds = keys
				                                .Select(k => ModelId.RemoveLastChild(k, "-").Item2)
				                                .Distinct().ToList();
				                  var partIds = keys
				                               .Select(k => ModelId.RemoveLastChild(k, "-").Item1)
				                               .Distinct().ToList();
				                  return await Context.Resolver.QueryFor<TD>()
				                                      .Filter(s => s.UserId.Equals(UserId) && 
				                                                   scoreIds.Contains(s.ScorePartScoreId)
				                                                   && partIds.Contains(s.ScorePartId)
				                                                   && (dir > 0 ? s.PlayableIndex > 0 :
				                                                       dir < 0 ? s.PlayableIndex < 0 :
				                                                       s.PlayableIndex == 0))
				                                      .OrderByDescending(h => h.CreatedAt)
				                                      .LoadLookupAsync(UserScoreHistories.GetScorePartUuid);
			                  },
			                  UserScoreHistories.GetScorePartUuid(this),
			                  existing
		                  );
	    }
	    
	    [ApiDocs("Get the history for this particular measure")]
	    public async Task<UserSkillSong[]> GetMeasures()
	    {
		    var temp = await GetEntries("Measures", Measures, +1);
		    return (Measures = temp.ToList()).ToArray();
	    }

	    public async Task<UserSkillSong[]> GetSegments()
	    {
		    var temp = await GetEntries("Segments", Segments, -1);
		    return (Segments = temp.ToList()).ToArray();
	    }

	    /// <summary>
	    /// Resolves the segment by its derived uuid and stores it in the Segment property.
	    /// </summary>
	    public Task<ScoreSegment?> GetSegment() =>
		    ResolveLocalId<ScoreSegment>(UserScoreHistories.GetScoreSegmentUuid(this), nameof(Segment)).Optional();

	    [NotMapped] public ScoreSegment? Segment { get; set; }

        /// <summary>
        /// The skill is identified by the playable uuid, so each part, segment and measure is
        /// ranked separately.
        /// </summary>
        public override string SkillId => UserScoreHistories.GetPlayableUuid(this);

        #endregion Properties

        #region Constructors

        public UserSkillSong() {}

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Ranks against every user's row for the same score, part and playable index.
        /// </summary>
        protected override IZQueryable<UserSkill> GetRankQuery() =>
	        Context.QueryFor<UserSkillSong>()
	               .Filter(k => k.ScorePartScoreId.Equals(ScorePartScoreId) &&
	                            k.ScorePartId == ScorePartId && k.PlayableIndex == PlayableIndex);

        public override string ToString() =>
            $"<{Skill}[{(int) Skill}] Score={Score} Pts={Points} Plays={PlayCount} #{PlayableIndex} [{UserId}-{ScorePartScoreId}-{ScorePartId}]>";

        /// <summary>
        /// Adds bips, then re-evaluates the level. A small gain can push the fraction past 0.95 and
        /// raise the level.
        /// </summary>
        private void AddScoreBips(short bips)
        {
            Score += bips;
            SetSkillLevel(ComputeNewLevel());
        }

        protected override void RecordScore(UserScoreHistory newScore)
        {
            // The skill level before this attempt, for metrics and logging
            SkillLevel oldSkill = Skill;
            // Decay is applied before this attempt's points and score, so the attempt is judged
            // against the decayed level.
            this.DecaySkill(false);
            AddPoints(newScore.Points);
            double newFraction = Bips.ToFraction(newScore.Score);
            // Reset first, so every branch below is responsible for setting an outcome.
            newScore.Outcome = ScoringOutcome.None;

            // Played below the current level. A result under 0.50 costs a level. Otherwise only a
            // tiny bonus is added.
            if (newScore.Skill < Skill)
            {
                // Played below the current skill level
                if (newFraction < LevelPriorFailScore)
                {
                    RemoveLevel();
                    newScore.Outcome = ScoringOutcome.BelowSkillFailure;
                }
                else
                {
                    // The bonus is the attempt's fraction divided by 1000. For example, a 0.80
                    // attempt adds a fraction of 0.0008, then ComputeNewLevel runs.
                    AddScoreBips(Bips.FromFraction(newFraction / 1000d));
                    newScore.Outcome = ScoringOutcome.BelowSkillSuccess;
                }
            }
            else if (newScore.Skill == Skill)
            {
                // Played at the current skill level
                if (newScore.GradedAttempt.IsLevelDown)
                {
                    RemoveLevel();
                    // After dropping a level, the score restarts at the middle value of 0.50.
                    Score = Bips.FromFraction(LevelPriorFailScore);
                    newScore.Outcome = ScoringOutcome.AtSkillFailure;
                }
                else if (newScore.GradedAttempt.IsLevelUp)
                {
                    AddLevel();
                    newScore.Outcome = ScoringOutcome.AtSkillSuccess;
                }
                else
                {
                    // Neither flag is set, so the attempt's score replaces the stored one
                    // outright.
                    Score = newScore.Score;
                    newScore.Outcome = ScoringOutcome.AtSkill;
                }
            }
            else if (newFraction >= LevelUpScore)
            {
                // Played above the current skill level and passed well: go one past the played level
                SetSkillLevel(AddSkillLevels(1, newScore.Skill));
                // Played above the current level with at least 0.95: the level goes one past the
                // played level, and the score restarts just above the drop line, at 0.35.
                Score = Bips.FromFraction(LevelDownScore + 0.05);
                newScore.Outcome = ScoringOutcome.AboveSkillSuccess;
            }
            else if (newFraction > LevelDownScore)
            {
                // Played above with a score between 0.30 and 0.95: the played level and that score
                // are adopted as they are.
                SetSkillLevel(newScore.Skill);
                Score = Bips.FromFraction(newFraction);
                newScore.Outcome = ScoringOutcome.AboveSkillSuccess;
            }
            else
            {
                // Played above with 0.30 or less: the level becomes one below the played level,
                // with a score of (0.95 + 0.30) / 2 = 0.625.
                SetSkillLevel(AddSkillLevels(-1, newScore.Skill));
                Score = Bips.FromFraction((LevelUpScore + LevelDownScore) / 2d);
                newScore.Outcome = ScoringOutcome.AboveSkillFailure;
            }

            // Record some traffic statistics
            Context.IncrementMetric(ZMetrics.PlayGroup + ".attempt.outcome", 1,
                Context.TrafficTags(User, new Dictionary<string, object>
                {
                    ["outcome"] = newScore.Outcome.ToString().ToSnakeCase(true),
                    ["skill"] = oldSkill.ToString().ToSnakeCase(true)
                }));
            // Logs the outcome, the level before the attempt, the attempt's fraction and the
            // updated row.
            Log.Debug("[SKILL] {history} oldSkill={skill} + {score} -> {val}",
                      newScore.Outcome, oldSkill, newFraction, this);
        }

        /// <summary>
        /// Drops a level only when above None and at or below 0.30, and rises at or above 0.95. For
        /// example, 0.96 returns AddSkillLevels(1), and 0.50 keeps the current Skill.
        /// </summary>
        protected override SkillLevel ComputeNewLevel()
        {
            double fraction = Bips.ToFraction(Score);
            return Skill > SkillLevel.None && fraction <= LevelDownScore ? AddSkillLevels(-1) :
                   fraction >= LevelUpScore ? AddSkillLevels(1) : Skill;
        }

        /// <summary>
        /// Reads ScorePart.IntroLevels, so ScorePart has to be loaded before any level change.
        /// </summary>
        protected override SkillLevel AddSkillLevels(int lvls, SkillLevel? skill = null) =>
            SkillLevels.AddSkillLevels(skill ?? Skill, lvls,
                                       ScorePart.IntroLevels);

        
        /// <summary>
        /// Copies the playable identity fields first, then lets the base class move the shared
        /// skill state.
        /// </summary>
        public override void MigrateFrom(UserSkill o) 
        {
            if (o is not UserSkillSong key) 
                throw new ArgumentException(o.GetType().Name + " is not a UserSkillKey");
            PlayableIndex = key.PlayableIndex;
            ScorePartId = key.ScorePartId;
            ScorePartScoreId = key.ScorePartScoreId;
            base.MigrateFrom(key);
        }
        #endregion Methods
    }
}
