/*
 * Registers UserScoreSession with the type map under the names "UserScoreSession" and
 * "UserScoreSessionInput". The constructor loads one property descriptor per member and then a
 * GetPracticeSession method descriptor, all built from the same typeMap. Each property class hands
 * its metadata to ZPropertyDescriptor and implements GetValue/SetValue by casting the target to
 * UserScoreSession and touching the member directly. Every property class here overrides SetValue
 * and sets IsSettable, but none sets IsInherited. ScorePart, ScorePartScore and Attempts are
 * additionally hidden from output, while their id or count siblings stay visible.
 */
#nullable disable
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Aggregates the per-member descriptors for UserScoreSession so the type map can read, write and
/// invoke on instances by name.
/// </summary>
public class UserScoreSessionObjectDescriptor : ZObjectDescriptor {
  /// <summary>
  /// Passes the output and input type names together with the CLR type. The remaining false, false
  /// and 0 arguments are forwarded unchanged to ZObjectDescriptor.
  /// </summary>
  public UserScoreSessionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "UserScoreSession", "UserScoreSessionInput", typeof (UserScoreSession), false, false, 0) {
    // Each LoadProperty call receives a fresh descriptor built from the same typeMap as this
    // object descriptor.
    this.LoadProperty(new UserScoreSessionObjectDescriptor_UserId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_User_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_PracticeSessionId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_PracticeSession_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ScorePartId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ScorePart_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ScorePartScoreId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ScorePartScore_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_AttemptCount_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Attempts_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Minutes_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_WarmUpKeySig_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_WarmUpKeySignature_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_LessonChallenge_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_LessonChallengeId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ExercisePreparationJson_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ExercisePreparation_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_CreatedAt_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_UpdatedAt_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_NextGradingOptions_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Id_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_KeyId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_ItemId_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Uuid_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_EventProperties_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_EventTags_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Log_Property(typeMap));
    this.LoadProperty(new UserScoreSessionObjectDescriptor_Context_Property(typeMap));
    // The single method descriptor is loaded only after all property descriptors have been
    // registered.
    this.LoadMethod(new UserScoreSessionObjectDescriptor_GetPracticeSession_Method(typeMap));
  }
}

/// <summary>
/// A string UserId with no default, whose only flag is IsSettable, set in the expression-bodied
/// constructor.
/// </summary>
public class UserScoreSessionObjectDescriptor_UserId_Property : ZPropertyDescriptor {
  public UserScoreSessionObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof (string), null, new HashSet<string>(), null, false) => this.IsSettable = true;

  /// <summary>
  /// The `as` cast yields null for any other type, and the throw then reports "&lt;type&gt; is not
  /// a UserScoreSession". A null o fails earlier, inside o.GetType(), with a plain
  /// NullReferenceException.
  /// </summary>
  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).UserId);

  /// <summary>
  /// The value is not defaulted on null. It goes to RequireReference&lt;string&gt; together with
  /// the member name "UserId".
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).UserId = ZTypeDescriptor.RequireReference<string>(val, "UserId");
}

public class UserScoreSessionObjectDescriptor_User_Property : ZPropertyDescriptor {
  /// <summary>
  /// The User member is typed TuneUser, so RequireReference in SetValue is asked for a TuneUser.
  /// </summary>
  public UserScoreSessionObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof (TuneUser), null, new HashSet<string>(), null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).User);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).User = ZTypeDescriptor.RequireReference<TuneUser>(val, "User");
}

public class UserScoreSessionObjectDescriptor_PracticeSessionId_Property : ZPropertyDescriptor {
  public UserScoreSessionObjectDescriptor_PracticeSessionId_Property(IZTypeMap typeMap) : base(typeMap, "PracticeSessionId", "practiceSessionId", typeof (string), null, new HashSet<string>(), null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).PracticeSessionId);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).PracticeSessionId = ZTypeDescriptor.RequireReference<string>(val, "PracticeSessionId");
}

public class UserScoreSessionObjectDescriptor_PracticeSession_Property : ZPropertyDescriptor {
  /// <summary>
  /// PracticeSession is the only descriptor here whose string set is non-empty; it holds a single
  /// null entry.
  /// </summary>
  public UserScoreSessionObjectDescriptor_PracticeSession_Property(IZTypeMap typeMap) : base(typeMap, "PracticeSession", "practiceSession", typeof (UserPracticeSession), null, new HashSet<string>{ (string) null}, null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).PracticeSession);

  /// <summary>
  /// The value is handed to RequireReference&lt;UserPracticeSession&gt; and whatever it returns is
  /// stored on the session.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).PracticeSession = ZTypeDescriptor.RequireReference<UserPracticeSession>(val, "PracticeSession");
}

public class UserScoreSessionObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor {
  public UserScoreSessionObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartId", "scorePartId", typeof (string), null, new HashSet<string>(), null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartId);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartId");
}

public class UserScoreSessionObjectDescriptor_ScorePart_Property : ZPropertyDescriptor {
  /// <summary>
  /// The chained assignment sets IsSettable to true, then assigns that result to IsOutputIgnored,
  /// so both flags end up true.
  /// </summary>
  public UserScoreSessionObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap, "ScorePart", "scorePart", typeof (ScorePart), null, new HashSet<string>(), null, false) => this.IsOutputIgnored = this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePart);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePart = ZTypeDescriptor.RequireReference<ScorePart>(val, "ScorePart");
}

public class UserScoreSessionObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor {
  public UserScoreSessionObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof (string), null, new HashSet<string>(), null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartScoreId);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartScoreId = ZTypeDescriptor.RequireReference<string>(val, "ScorePartScoreId");
}

public class UserScoreSessionObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor {
  /// <summary>
  /// ScorePartScore is typed Score. It is settable but hidden from output, while ScorePartScoreId
  /// stays visible.
  /// </summary>
  public UserScoreSessionObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap, "ScorePartScore", "scorePartScore", typeof (Score), null, new HashSet<string>(), null, false) => this.IsOutputIgnored = this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartScore);

  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).ScorePartScore = ZTypeDescriptor.RequireReference<Score>(val, "ScorePartScore");
}

public class UserScoreSessionObjectDescriptor_AttemptCount_Property : ZPropertyDescriptor {
  /// <summary>
  /// AttemptCount is an int with a boxed 0 as its default, the only value-type member in this set.
  /// </summary>
  public UserScoreSessionObjectDescriptor_AttemptCount_Property(IZTypeMap typeMap) : base(typeMap, "AttemptCount", "attemptCount", typeof (int), 0, new HashSet<string>(), null, false) => this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).AttemptCount);

  /// <summary>
  /// A null val stores 0, and a boxed int 4 stores 4. A boxed long 4L throws InvalidCastException,
  /// because unboxing must match int exactly.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).AttemptCount = (int) (val ?? (object) 0);
}

public class UserScoreSessionObjectDescriptor_Attempts_Property : ZPropertyDescriptor {
  /// <summary>
  /// Attempts holds a List&lt;GradedAttempt&gt;. It is settable but hidden from output, while
  /// AttemptCount remains visible.
  /// </summary>
  public UserScoreSessionObjectDescriptor_Attempts_Property(IZTypeMap typeMap) : base(typeMap, "Attempts", "attempts", typeof (List<GradedAttempt>), null, new HashSet<string>(), null, false) => this.IsOutputIgnored = this.IsSettable = true;

  public override object GetValue(object o) => (object) ((o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).Attempts);

  /// <summary>
  /// The list reference is passed to RequireReference&lt;List&lt;GradedAttempt&gt;&gt; along with
  /// "Attempts", and the result is assigned to the session.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreSession ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreSession", (object) o.GetType()))).Attempts = ZTypeDescriptor.RequireReference<List<GradedAttempt>>(val, "Attempts");
}
