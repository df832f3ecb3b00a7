using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Users;
using Logger = Serilog.ILogger;

namespace Veldetro.Core.Lessons {
  #region LessonProgress Model
  /// <summary>
  /// Model object for LessonProgress.
  /// </summary>
  [Table("LessonProgress"), ApiKey(nameof(UserId), nameof(LessonId))]
  public class LessonProgress : DataObject, IAmOwned<TuneUser> {
    public LessonProgress() : base(null) {
    }

    #region Relations
    /// <summary>
    /// Gets the User for this LessonProgress.
    /// </summary>
    [MaxLength(255), ForeignKey(nameof(User))]
    [ApiFormat("Full"), Observable]
    public string UserId {
      get; set;
    }
    /// <summary>
    /// The User for this LessonProgress.
    /// </summary>
    public TuneUser User {
      get; set;
    }
    /// <summary>
    /// Gets the User associated with this LessonProgress.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<TuneUser> GetUser() => ResolveLocalId<TuneUser>(nameof(User)).Required();
    /// <summary>
    /// Gets the Lesson for this LessonProgress.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(Lesson))]
    public string LessonId {
      get; set;
    }
    /// <summary>
    /// The Lesson for this LessonProgress.
    /// </summary>
    public Lesson Lesson {
      get; set;
    }
    /// <summary>
    /// Gets the Lesson associated with this LessonProgress.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<Lesson> GetLesson() => ResolveLocalId<Lesson>(nameof(Lesson)).Required();
    #endregion
    #region Fields
    /// <summary>
    /// Gets or sets the CurrentStepOrder for this LessonProgress.
    /// </summary>
    [ApiDocs("Negative unknown; complete=int.MaxValue")]
    public int CurrentStepOrder {
      get; set;
    }
    /// <summary>
    /// Both ends count as complete: int.MaxValue marks a finished lesson and any negative order is
    /// treated the same way, so -1 from a lesson with no steps also reads as complete.
    /// </summary>
    public bool IsComplete => CurrentStepOrder == int.MaxValue || CurrentStepOrder < 0;
    #endregion

    #region Collections

    /// <summary>
    /// The Challenges for this LessonProgress.
    /// </summary>
    public List<LessonProgressChallenge> Challenges { get; set; } = new List<LessonProgressChallenge>();

    /// <summary>
    /// Gets a list of LessonProgressChallenge records for this LessonProgress's user and lesson.
    /// </summary>
    /// <returns>A Task representing the asynchronous operation. The result of the task is an
    /// array of LessonProgressChallenge records.</returns>
    [ApiFormat(null, "Me")]
    public Task<LessonProgressChallenge[]> GetChallenges() {
      return this.ResolveArray<LessonProgressChallenge>(LessonId, nameof(Challenges), "LessonProgressLessonId",
          q => q.Filter(c => c.LessonProgressUserId == UserId));
    }

    /// <summary>
    /// The Quizzes for this LessonProgress.
    /// </summary>
    public List<LessonProgressQuiz> Quizzes { get; set; } = new List<LessonProgressQuiz>();

    /// <summary>
    /// Gets a list of LessonProgressQuiz records for this LessonProgress's user and lesson.
    /// </summary>
    /// <returns>A Task representing the asynchronous operation. The result of the task is an
    /// array of LessonProgressQuiz records.</returns>
    [ApiFormat(null, "Me")]
    public Task<LessonProgressQuiz[]> GetQuizzes() {
      return this.ResolveArray<LessonProgressQuiz>(LessonId, nameof(Quizzes), "LessonProgressLessonId",
          q => q.Filter(c => c.LessonProgressUserId == UserId));
    }

    #endregion
    #region Relations
    /// <summary>
    /// Gets the CurrentStep for this LessonProgress.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(CurrentStep))]
    public string CurrentStepId {
      get; set;
    }
    /// <summary>
    /// The CurrentStep for this LessonProgress.
    /// </summary>
    public LessonStep CurrentStep {
      get; set;
    }
    /// <summary>
    /// Gets the CurrentStep associated with this LessonProgress.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<LessonStep> GetCurrentStep() => ResolveLocalId<LessonStep>(nameof(CurrentStep)).Optional();
    #endregion

    /// <summary>
    /// Stars earned on a step right now, at most 3: the lowest star count
    /// among the best-scoring challenges, taking one per required challenge.
    /// A step without required challenges earns none.
    /// </summary>
    public int GetStepStars(LessonStep step) {
      // A step with no required challenges earns no stars, and it must stop here so the loop below
      // never reads past the end of earned.
      int required = StarRating.RequiredChallenges(step);
      if (required <= 0) {
        return 0;
      }

      // One entry per challenge on the step; a challenge with no progress record still adds the
      // star count for a null cleared level.
      var earned = new List<int>(step.Challenges.Count);
      foreach (LessonChallenge challenge in step.Challenges) {
        LessonProgressChallenge challengeProgress = Challenges.FirstOrDefault(
            c => c.ChallengeId == challenge.Id);
        earned.Add(StarRating.Stars(
            challenge.PassingLevel, challengeProgress?.BestClearedLevel()));
      }

      // Sorting then reversing puts the highest star counts first, so the loop takes the best
      // "required" results. With required 2 and earned [1, 3, 2], the sorted list is [3, 2, 1] and
      // the step earns 2.
      earned.Sort();
      earned.Reverse();
      int stars = 3;
      // This assumes required never exceeds the number of challenges on the step; otherwise
      // earned[i] throws.
      for (int i = 0; i < required; i++) {
        stars = Math.Min(stars, earned[i]);
      }

      return stars;
    }

    /// <summary>
    /// Total stars earned in the lesson right now, 0..3 * step count.
    /// </summary>
    public int GetLessonStars(Lesson lesson) {
      int stars = 0;
      foreach (LessonStep step in lesson.Steps) {
        stars += GetStepStars(step);
      }

      return stars;
    }

    /// <summary>
    /// A step is open in a completed lesson, when it is at or before the
    /// current step, or once the nearest preceding step with required
    /// challenges has earned a star; with no such step it is always open.
    /// Practice lessons are always open.
    /// </summary>
    public bool IsStepUnlocked(Lesson lesson, LessonStep step) {
      // A complete lesson opens every step, and so does any step at or before the current order.
      if (IsComplete || step.Order <= CurrentStepOrder) {
        return true;
      }

      if (Seed.PracticeLessons.IsPracticeLesson(lesson.Id)) {
        return true;
      }

      // The gate is the preceding step with required challenges that has the highest order; steps
      // with nothing required never hold back later steps.
      LessonStep gate = null;
      foreach (LessonStep candidate in lesson.Steps) {
        if (candidate.Order < step.Order && StarRating.RequiredChallenges(candidate) > 0) {
          if (gate == null || candidate.Order > gate.Order) {
            gate = candidate;
          }
        }
      }

      return gate == null || GetStepStars(gate) > 0;
    }

    /// <summary>
    /// Merges another progress record into this one, keeping the furthest
    /// step and the best result of each challenge.
    /// </summary>
    public void MigrateFrom(LessonProgress oldLesson) {
      // Take the other record's step when this one has no step yet, or when it is further ahead. A
      // negative order here (complete) is never replaced, but int.MaxValue can be replaced by
      // nothing larger.
      if (CurrentStepId == null || (CurrentStepOrder >= 0 && CurrentStepOrder < oldLesson.CurrentStepOrder)) {
        CurrentStepOrder = oldLesson.CurrentStepOrder;
        CurrentStepId = oldLesson.CurrentStepId;
      }

      foreach (var oldChallenge in oldLesson.Challenges) {
        var challenge = Challenges.FirstOrDefault(c => c.ChallengeId == oldChallenge.ChallengeId);
        if (challenge == null) {
          challenge = new LessonProgressChallenge {
            Context = Context,
            LessonProgressUserId = UserId,
            LessonProgressLessonId = LessonId,
            ChallengeId = oldChallenge.ChallengeId,
          };
          Challenges.Add(challenge);
        }

        // Both best levels are read before any field changes, so the comparison is between the two
        // records as they came in.
        SkillLevel? oldBest = oldChallenge.BestClearedLevel();
        SkillLevel? newBest = challenge.BestClearedLevel();

        // Keep the higher LastSkillLevel; an unset level on this record always yields to a set one
        // on the other.
        if (oldChallenge.LastSkillLevel.HasValue
            && !(challenge.LastSkillLevel.HasValue && (int)challenge.LastSkillLevel.Value >= (int)oldChallenge.LastSkillLevel.Value)) {
          challenge.LastSkillLevel = oldChallenge.LastSkillLevel;
        }
        // Coins and completion take the larger value and are not summed, so merging does not pay
        // out twice. Attempts, unlike these, are added together.
        challenge.CompletionState = Math.Max(challenge.CompletionState, oldChallenge.CompletionState);
        // BestSkillLevel takes the higher cleared tier. The other record's tier may come from
        // LastSkillLevel alone, via BestClearedLevel.
        if (oldBest.HasValue && !(newBest.HasValue && (int)newBest.Value >= (int)oldBest.Value)) {
          challenge.BestSkillLevel = oldBest;
        }
        challenge.CoinReward = Math.Max(challenge.CoinReward, oldChallenge.CoinReward);
        challenge.AttemptCount += oldChallenge.AttemptCount;
      }
    }
  }
  #endregion
}
