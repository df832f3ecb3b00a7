using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using static IZ.Core.Data.DataModelLoader;

namespace Veldetro.Core.Skills.Levels;

/// <summary>
/// Tracks the user's skill in a specific aspect of a song
/// </summary>
[ApiIndex(nameof(DecayedAt))]
public abstract class UserSkill : DataObject, ICreatedAt, IAmOwned<TuneUser> {
    /// <summary>
    /// Identifier for the skill
    /// </summary>
    [JsonIgnore]
    public abstract string SkillId { get; }

    /// <summary>
    /// The ID of the user with the skill
    /// </summary>
    [ApiFormat(ApiFormats.Full, ApiFormats.Owner)]
    [MaxLength(255)]
    [ForeignKey(nameof(User))]
    public string UserId { get; set; }

    /// <summary>
    /// The user with the skill
    /// </summary>
    public TuneUser User { get; set; }

    /// <summary>
    /// The type of instrument the skill is for
    /// </summary>
    [Observable("instrument")]
    [ApiFormat(ApiFormats.Full)]
    public InstrumentType InstrumentType { get; set; }

    /// <summary>
    /// The skill this is for
    /// </summary>
    [JsonIgnore]
    [Observable("skill_name")]
    public string SkillName => GetType().Name.Replace(nameof(UserSkill), "");

    /// <summary>
    /// The query for the rank
    /// </summary>
    protected abstract IZQueryable<UserSkill> GetRankQuery();


    /// <summary>
    /// The skill level achieved
    /// </summary>
    [ApiDocs("The current skill level")]
    public SkillLevel Skill { get; set; }

    /// <summary>
    /// The maximum skill level that has ever been
    /// </summary>
    [ApiDocs("The max skill level ever achieved")]
    public SkillLevel SkillMax { get; set; }

    /// <summary>
    /// The weight of the skill for practice planning. a higher weight means more practice
    /// time will go to this skill.
    /// </summary>
    public int PracticeWeight => (8 - (int)Skill) * (1 + (int)SkillMax - (int)Skill);

    /// <summary>
    /// Additional score weighting for being below the skill level
    /// </summary>
    [ApiDocs("0-10000 percent score")]
    public short Score { get; set; }

    /// <summary>
    /// Points awarded for skill in this skill
    /// </summary>
    [ApiDocs("Total point count (EXP)")]
    public ulong Points { get; set; }

    /// <summary>
    /// Rendered number of plays in total
    /// </summary>
    [ApiDocs("How many times has it been played in total?")]
    public int PlayCount { get; set; }
    
    /// <summary>
    /// Strength grows by 60 per hour played, so 2 hours gives 220; a larger strength is passed to
    /// the retention curve for the decay in DecaySkill.
    /// </summary>
    internal virtual double SkillStrength => 100 + HoursPlayed *60;

    /// <summary>
    /// Divisor passed to SkillCurve when turning Points into a level; subclasses may override it to
    /// change how many points a level takes.
    /// </summary>
    protected virtual int SkillKonst => 10000;

    /// <summary>
    /// The hours this skill has been played. This is the 'time spent' in the skill. Computed by summing produce of MinutePlayed of each play
    /// </summary>
    [ApiDocs("Time actually playing songs")]
    [Observable]
    public double HoursPlayed { get; set; }

    /// <summary>
    /// Rank is built from Points, not from Skill, so two users at the same level can still rank
    /// apart.
    /// </summary>
    public SkillRank GetRank() {
        return new SkillRank(SkillName, SkillId, GetRankQuery(), Points);
    }

    protected async Task<ulong> ResolveRank<T>(IZQueryable<T> q) where T : UserSkill {
        // Counts the matching rows and adds one, so a query matching nobody gives rank 1.
        return (ulong)(await LoadCountAsync(q) + 1);
    }

    /// <summary>
    /// The date the skill was last played (Used to compute retention)
    /// </summary>
    public DateTime LastPlayedAt { get; set; }

    /// <summary>
    /// When the skill record was created
    /// </summary>
    [ApiFormat(ApiFormats.Full)]
    public DateTime CreatedAt { get; set; }
    
    /// <summary>
    /// When the skill level was decayed
    /// </summary>
    [ApiFormat(ApiFormats.Full)]
    public DateTime DecayedAt { get; set; }

    /// <summary>
    /// Copies InstrumentType before merging, so the merged record takes the other record's
    /// instrument.
    /// </summary>
    public virtual void MigrateFrom(UserSkill other) {
        InstrumentType = other.InstrumentType;
        MergeProgressFrom(other);
    }

    public void MergeProgressFrom(UserSkill other) {
        // Merge keeps the latest play and decay times and the earliest creation time; totals are
        // summed.
        LastPlayedAt = other.LastPlayedAt > LastPlayedAt ? other.LastPlayedAt : LastPlayedAt;
        CreatedAt = other.CreatedAt < CreatedAt ? other.CreatedAt : CreatedAt;
        DecayedAt = other.DecayedAt > DecayedAt ? other.DecayedAt : DecayedAt;
        HoursPlayed += other.HoursPlayed;
        Points += other.Points;
        PlayCount += other.PlayCount;
        // The better level wins, with Score as the tie-break; SkillMax is raised only when Skill
        // changes, so a higher SkillMax on the other record is not carried over.
        if (Skill < other.Skill || (Skill == other.Skill && Score < other.Score)) {
            Skill = other.Skill;
            Score = other.Score;
            if (SkillMax < Skill) {
                SkillMax = Skill;
            }
        }
    }

    public void AddHistory(UserScoreHistory lastPlay) {
        // Falls back to the current time when the play has no timestamp.
        var playedAt = (DateTime?)lastPlay.CreatedAt ?? ZEnv.Now;
        // LastPlayedAt only moves forward, so histories added out of order do not rewind it.
        if (playedAt > LastPlayedAt) {
            LastPlayedAt = playedAt;
        }

        // Minutes are turned into hours, so 90 minutes adds 1.5 to HoursPlayed.
        HoursPlayed += lastPlay.MinutesPlayed / 60d;
        // Time is added before scoring, so the decay inside RecordScore already uses the strength
        // that includes this play.
        RecordScore(lastPlay);
    }

    private static async Task<List<T>> DecaySkill<T>(IZContext context, DateTime earliest, string userId = null,
        IZQueryable<T> q = null) where T : UserSkill {
        if (q == null) {
            q = context.QueryFor<T>();
        }

        // Only records whose last decay is at or before the cutoff are touched, which limits decay
        // to once per interval.
        q = q.Filter(m => m.DecayedAt <= earliest);

        IQueryable<T> query;
        // A single user's records are all loaded, while the global sweep takes only the 1000
        // oldest per call.
        if (userId != null) {
            query = q.Filter(m => m.UserId.Equals(userId));
        } else {
            query = q.OrderBy(m => m.DecayedAt).Take(1000);
        }

        var skills = await query.LoadDataModelsAsync();
        foreach (var skill in skills) {
            skill.DecaySkill();
        }

        return skills;
    }

    public static async Task Decay(IZContext context, string userId = null) {
        // The global sweep waits 1 hour when Env is zero or below and 24 hours otherwise; a single
        // user waits 0.1 hours, which is 6 minutes.
        var timeReal = userId == null ? (int)context.App.Env <= 0 ? 1 : 24 : 0.1;
        var earliest = ZEnv.Now - TimeSpan.FromHours(timeReal);
        var skills = new List<UserSkill>();
        skills.AddRange(await DecaySkill<UserSkillSong>(context, earliest, userId,
            q: (IZQueryable<UserSkillSong>)context.QueryFor<UserSkillSong>()
                .Fetch(s => s.ScorePart)));
        skills.AddRange(await DecaySkill<UserSkillKey>(context, earliest, userId));
        skills.AddRange(await DecaySkill<UserSkillChord>(context, earliest, userId));
        // All decayed records are saved together before metrics are sent.
        await context.Data.SaveIfNeededAsync();
        // Histograms are reported only for the global sweep.
        if (userId == null) {
            foreach (var skill in skills) {
                skill.HistogramMetric(ZMetrics.SkillLevelGroup, (int)skill.Skill);
                skill.HistogramMetric(ZMetrics.SkillPointsGroup, skill.Points);
                skill.HistogramMetric(ZMetrics.SkillScoreGroup, skill.Score / 100d);
            }
        }
    }

    protected virtual SkillLevel ComputeNewLevel() {
        return SkillCurve.GetSkillLevelFromExp(Points, SkillKonst);
    }

    protected virtual void SetSkillLevel(SkillLevel lvl) {
        // A zero change returns before validation and before Score is reset.
        var change = lvl - Skill;
        if (change == 0) return;
        // Levels at 9 or higher are rejected, as are levels below -100000000.
        if ((int)lvl < -100000000 || (int)lvl >= 9) {
            throw new ArgumentException($"Invalid level {lvl}");
        }

        Skill = lvl;
        if (Skill > SkillMax) {
            SkillMax = Skill;
        }

        var prefix = "level down";
        if (change > 0) {
            // A new level starts at 5000, the middle of the 0-10000 range, after a level up and at
            // 9999 after a level down.
            Score = 5000;
            prefix = "level up";
        } else {
            Score = 9999;
        }

        ZContexts.Debug(Log, $"[SKILL] {prefix}: {{score}}", this);
    }

    protected void DecaySkill(bool computeLevel = true) {
        // 100% * skill%offset * (accum_score)
        var timeAway = ZEnv.Now - DecayedAt;
        // Days are counted from the last decay, not from the last play.
        var days = timeAway.TotalDays;
        var retentionConst = SkillCurve.GetRetentionAmount(days, SkillStrength);
        
        // Retention of 0.999 or more leaves the record as it is, DecayedAt included, so the time
        // away keeps building until decay is large enough to apply.
        if (retentionConst >= 0.999) {
            // complete retention
            return;
        }

        // Level and Score are put on one scale: level 3 with Score 4000 gives 34000.
        var skillBase = (int)Skill * 10000d;

        ZContexts.Debug(Log,
            "[SKILL] retain {amount}% after {time} days of {skill} for {userId}",
            Bips.FractionPct(retentionConst, 2), Math.Round(days, 2), this, UserId);

        // Only the Score part of the scaled value is kept: at 0.9 retention, 34000 becomes 30600,
        // which gives -3600 before clamping. The level itself changes only through
        // ComputeNewLevel.
        var newScore = Bips.ClampScore((short)Math.Clamp((skillBase + Score) * retentionConst - skillBase, short.MinValue, short.MaxValue));

        Score = (short)newScore;
        // Points shrink by the same ratio, which can lower the computed level.
        Points = (ulong)(Points * retentionConst);
        DecayedAt = ZEnv.Now;
        if (computeLevel) {
            SetSkillLevel(ComputeNewLevel());
        }
    }

    /// <summary>
    /// Add levels to a skill. 
    /// </summary>
    protected virtual SkillLevel AddSkillLevels(int lvls, SkillLevel? skill = default) {
        return SkillLevels.AddSkillLevels(skill ?? Skill, lvls);
    }

    protected void AddLevel() {
        SetSkillLevel(AddSkillLevels(1));
    }

    /// <summary>
    /// Remove a skill level
    /// </summary>
    protected void RemoveLevel() {
        SetSkillLevel(AddSkillLevels(-1));
    }

    protected void AddPoints(ulong points) {
        Points += points;
        // when watching for milestones better to watch the points awarded stream rather than the total stream
        ZMetrics.IncrementMetric(this, $"{ZMetrics.SkillPointsGroup}.earn", (int)points, AuthMutation.TrafficTags(Context, User, null));
    }

    protected virtual void RecordScore(UserScoreHistory newScore) {
        // Decays first without a level change, so the new points and score apply to the decayed
        // state.
        DecaySkill(false);
        AddPoints(newScore.Points);
        // The branch depends on how the play's difficulty compares with the current level.
        if (newScore.Skill < Skill) {
            // if you are fundamentally better than the song, and you get a sub-par score
            // it still counts as you trying to pratice, and reduces your score, but might not move the level
            if (Score > newScore.Score) {
                // since the playing was worse than our current skill level, we might level down
                Score = newScore.Score;
                // Only a score worse than the current one can lower the level here.
                SetSkillLevel(ComputeNewLevel());
                newScore.Outcome = ScoringOutcome.BelowSkillFailure;
            } else {
                newScore.Outcome = ScoringOutcome.BelowSkillSuccess;
            }
        } else if (newScore.Skill == Skill) {
            // A play at the user's own level sets Score directly, and the outcome comes from
            // comparing the new level with the old one before it is applied.
            Score = newScore.Score;
            var newLevel = ComputeNewLevel();
            if (newLevel > Skill) {
                newScore.Outcome = ScoringOutcome.AtSkillSuccess;
            } else if (newLevel < Skill) {
                newScore.Outcome = ScoringOutcome.AtSkillFailure;
            } else {
                newScore.Outcome = ScoringOutcome.AtSkill;
            }

            SetSkillLevel(newLevel);
        } else if(newScore.Score > Bips.FromFraction(UserSkillSong.LevelDownScore)) {
            var srcScore = Bips.ToFraction(newScore.Score);
            // The score gets a 20% bonus, capped at 100%, so 0.9 becomes 1.0.
            Score = Bips.FromFraction(Math.Min(1.0, srcScore * 1.2));
            SetSkillLevel(ComputeNewLevel());
            newScore.Outcome = ScoringOutcome.AboveSkillSuccess;
        } else {
            newScore.Outcome = ScoringOutcome.AboveSkillFailure;
        }
    }
}
