using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;
using Logger = Serilog.ILogger;

namespace Veldetro.Core.Lessons {
  #region LessonProgressQuiz Model
  /// <summary>
  /// Model object for LessonProgressQuiz.
  /// </summary>
  [Table("LessonProgressQuizzes"), ApiKey(nameof(LessonProgressUserId), nameof(QuizId))]
  public class LessonProgressQuiz : DataObject, ITimeStampData {
    /// <summary>
    /// Each row is keyed by user and quiz, so one quiz has one result row per user.
    /// </summary>
    public LessonProgressQuiz() : base(null) {
    }

    #region Relations
    /// <summary>
    /// Gets the LessonProgressUser for this LessonProgressQuiz.
    /// </summary>
    [MaxLength(255), ForeignKey(nameof(LessonProgressUser))]
    [ApiFormat("Full"), Observable]
    public string LessonProgressUserId {
      get; set;
    }
    /// <summary>
    /// The LessonProgressUser for this LessonProgressQuiz.
    /// </summary>
    public TuneUser LessonProgressUser {
      get; set;
    }
    /// <summary>
    /// Gets the LessonProgressUser associated with this LessonProgressQuiz.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<TuneUser> GetLessonProgressUser() => ResolveLocalId<TuneUser>(nameof(LessonProgressUser)).Required();
    /// <summary>
    /// Gets the Quiz for this LessonProgressQuiz.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(Quiz))]
    public string QuizId {
      get; set;
    }
    /// <summary>
    /// The Quiz for this LessonProgressQuiz.
    /// </summary>
    public Quiz Quiz {
      get; set;
    }
    /// <summary>
    /// Gets the Quiz associated with this LessonProgressQuiz.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<Quiz> GetQuiz() => ResolveLocalId<Quiz>(nameof(Quiz)).Required();
    /// <summary>
    /// Gets the LessonProgressLesson for this LessonProgressQuiz.
    /// </summary>
    [MaxLength(128), ForeignKey(nameof(LessonProgressLesson))]
    public string LessonProgressLessonId {
      get; set;
    }
    /// <summary>
    /// The LessonProgressLesson for this LessonProgressQuiz.
    /// </summary>
    public Lesson LessonProgressLesson {
      get; set;
    }
    /// <summary>
    /// Gets the LessonProgressLesson associated with this LessonProgressQuiz.
    /// </summary>
    [ApiFormat("Full")]
    public virtual Task<Lesson> GetLessonProgressLesson() => ResolveLocalId<Lesson>(nameof(LessonProgressLesson)).Required();
    #endregion
    #region Fields
    /// <summary>
    /// Gets or sets the CoinReward for this LessonProgressQuiz.
    /// </summary>
    public uint CoinReward {
      get; set;
    }
    /// <summary>
    /// Gets or sets the CompletionState for this LessonProgressQuiz.
    /// </summary>
    public int CompletionState {
      get; set;
    }
    #endregion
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
