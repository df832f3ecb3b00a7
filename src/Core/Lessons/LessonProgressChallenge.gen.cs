using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Users;
using Logger = Serilog.ILogger;

namespace Veldetro.Core.Lessons {
  #region LessonProgressChallenge Model
  /// <summary>
  /// Model object for LessonProgressChallenge.
  /// </summary>
  [Table("LessonProgressChallenges"), ApiKey(nameof(LessonProgressUserId), nameof(ChallengeId))]
  public class LessonProgressChallenge : DataObject, ITimeStampData {
    /// <summary>
    /// Each row is keyed by user and challenge, not by lesson, so a challenge id gets one progress
    /// row per user.
    /// </summary>
    public LessonProgressChallenge() : base(null) {
    }

    #region Relations
    /// <summary>
    /// Gets the LessonProgressUser for this LessonProgressChallenge.
    /// </summary>
    [MaxLength(255), ForeignKey(nameof(LessonProgressUser))]
    [ApiFormat("Full"), Observable]
    public string LessonProgressUserId {
      get; set;
    }
    /// <summary>
    /// The LessonProgressUser for this LessonProgressChallenge.
    /// </summary>
    public TuneUser LessonProgressUser {
      get; set;
    }
    /// <summary>
    /// Gets the LessonProgressUser associated with this LessonProgressChallenge.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<TuneUser> GetLessonProgressUser() => ResolveLocalId<TuneUser>(nameof(LessonProgressUser)).Required();
    /// <summary>
    /// Gets the Challenge for this LessonProgressChallenge.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(Challenge))]
    public string ChallengeId {
      get; set;
    }
    /// <summary>
    /// The Challenge for this LessonProgressChallenge.
    /// </summary>
    public LessonChallenge Challenge {
      get; set;
    }
    /// <summary>
    /// Gets the Challenge associated with this LessonProgressChallenge.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<LessonChallenge> GetChallenge() => ResolveLocalId<LessonChallenge>(nameof(Challenge)).Required();
    /// <summary>
    /// Gets the LessonProgressLesson for this LessonProgressChallenge.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(LessonProgressLesson))]
    public string LessonProgressLessonId {
      get; set;
    }
    /// <summary>
    /// The LessonProgressLesson for this LessonProgressChallenge.
    /// </summary>
    public Lesson LessonProgressLesson {
      get; set;
    }
    /// <summary>
    /// Gets the LessonProgressLesson associated with this LessonProgressChallenge.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<Lesson> GetLessonProgressLesson() => ResolveLocalId<Lesson>(nameof(LessonProgressLesson)).Required();
    #endregion
    #region Fields
    /// <summary>
    /// Gets or sets the CoinReward for this LessonProgressChallenge.
    /// </summary>
    public uint CoinReward {
      get; set;
    }
    /// <summary>
    /// Gets or sets the AttemptCount for this LessonProgressChallenge.
    /// </summary>
    public int AttemptCount {
      get; set;
    }
    /// <summary>
    /// Gets or sets the LastSkillLevel for this LessonProgressChallenge.
    /// </summary>
    public SkillLevel? LastSkillLevel {
      get; set;
    }
    /// <summary>
    /// Gets or sets the BestSkillLevel for this LessonProgressChallenge.
    /// </summary>
    public SkillLevel? BestSkillLevel {
      get; set;
    }
    /// <summary>
    /// Gets or sets the CompletionState for this LessonProgressChallenge.
    /// </summary>
    public int CompletionState {
      get; set;
    }
    #endregion
    /// <summary>
    /// The tier this challenge counts at for star accounting: BestSkillLevel
    /// when set, otherwise LastSkillLevel once the challenge has been
    /// completed. Null means nothing cleared yet.
    /// </summary>
    public SkillLevel? BestClearedLevel() {
      // Older rows may have BestSkillLevel unset. In that case a completed challenge falls back to
      // LastSkillLevel, and an uncompleted one counts as not cleared.
      return BestSkillLevel
          ?? (CompletionState > 0 ? LastSkillLevel : default(SkillLevel?));
    }

    /// <summary>
    /// Records one completed attempt. LastSkillLevel only ever goes up.
    /// An attempt that is cleared at or above the passing tier flags
    /// CompletionState and raises BestSkillLevel (only going up). Returns
    /// the coins earned by the best tier beyond the CoinReward already
    /// recorded, so replays don't earn the same coins twice.
    /// </summary>
    public uint RecordAttempt(LessonChallenge challenge, SkillLevel skill, bool cleared) {
      // Read before anything is updated, so a raise in tier is measured against the level from
      // earlier attempts.
      SkillLevel? previousBest = BestClearedLevel();
      // Every call counts as an attempt, whether it cleared or not.
      AttemptCount += 1;
      if (!LastSkillLevel.HasValue || (int)LastSkillLevel.Value < (int)skill) {
        LastSkillLevel = skill;
      }

      // A failed attempt, or one below the passing tier, stops here. It can still raise
      // LastSkillLevel but never marks completion or pays coins.
      if (!cleared || (int)skill < (int)challenge.PassingLevel) {
        return 0;
      }

      CompletionState = 1;
      BestSkillLevel = !previousBest.HasValue || (int)previousBest.Value < (int)skill
          ? skill
          : previousBest;

      // Coins are computed for the best tier's stars, not this attempt's. Only the excess over
      // CoinReward is returned. For example, if the best tier is worth 30 and 20 is recorded, this
      // returns 10. The caller is left to update CoinReward.
      uint coins = StarRating.CoinsForStars(challenge, StarRating.Stars(challenge.PassingLevel, BestSkillLevel));
      return coins > CoinReward ? coins - CoinReward : 0;
    }

    /// <summary>
    /// Creation timestamp
    /// </summary>
    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Last updated timestamp
    /// </summary>
    public DateTime? UpdatedAt { get; set; }
  }
  #endregion
}
