/*
 * Defines one ZPropertyDescriptor subclass per UserScoreHistory member, each handing the base
 * constructor the member's name, camel-case key, CLR type and default value, then reading or
 * writing that member on a passed object through a direct cast rather than reflection. Each
 * constructor sets flags such as IsSettable, IsInherited, IsObservable and the
 * IsInputIgnored/IsOutputIgnored pair. A class overrides SetValue exactly when it sets IsSettable.
 * Value-type members turn a null value into their zero default, while reference members pass
 * through ZTypeDescriptor.RequireReference. Every accessor rejects an object of another type with
 * a NullReferenceException naming that object's runtime type.
 */
#nullable disable
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;

namespace Veldetro.Core.Types.Objects;

/// <summary>
/// Exposes the short Dynamics member as settable, inherited and observable, with a boxed (short)0
/// as its default.
/// </summary>
public class UserScoreHistoryObjectDescriptor_Dynamics_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_Dynamics_Property(IZTypeMap typeMap) : base(typeMap, "Dynamics", "dynamics", typeof (short), (object) (short) 0, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  /// <summary>
  /// The `as` cast yields null for a non-UserScoreHistory object, so the throw fires with a message
  /// like "Foo is not a UserScoreHistory". If o itself is null, o.GetType() throws a plain
  /// NullReferenceException before that message is built. The short is returned boxed.
  /// </summary>
  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Dynamics);

  /// <summary>
  /// A null val is replaced by a boxed (short)0 before unboxing. Unboxing needs an exact boxed
  /// short: (short)7 stores 7 and null stores 0, but a boxed int 7 throws InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Dynamics = (short) (val ?? (object) (short) 0);
}

public class UserScoreHistoryObjectDescriptor_TimingAttack_Property : ZPropertyDescriptor {
  /// <summary>
  /// The decimal default is the literal 0M. It is already a decimal, so it boxes implicitly with no
  /// explicit cast.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_TimingAttack_Property(IZTypeMap typeMap) : base(typeMap, "TimingAttack", "timingAttack", typeof (decimal), 0M, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).TimingAttack);

  /// <summary>
  /// Only a boxed decimal or null is accepted. A boxed double 1.5 fails to unbox to decimal and
  /// throws InvalidCastException, even though the numeric conversion alone would succeed.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).TimingAttack = (decimal) (val ?? (object) 0M);
}

public class UserScoreHistoryObjectDescriptor_TimingRelease_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_TimingRelease_Property(IZTypeMap typeMap) : base(typeMap, "TimingRelease", "timingRelease", typeof (decimal), 0M, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).TimingRelease);

  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).TimingRelease = (decimal) (val ?? (object) 0M);
}

public class UserScoreHistoryObjectDescriptor_NotesHit_Property : ZPropertyDescriptor {
  /// <summary>
  /// NotesHit, NoteCount and NotesExtra share the same uint shape: settable, inherited, observable,
  /// defaulting to 0U.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_NotesHit_Property(IZTypeMap typeMap) : base(typeMap, "NotesHit", "notesHit", typeof (uint), (object) 0U, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NotesHit);

  /// <summary>
  /// The unbox requires a boxed uint. A boxed int 3 is rejected even though it is non-negative,
  /// while null becomes 0U.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NotesHit = (uint) (val ?? (object) 0U);
}

public class UserScoreHistoryObjectDescriptor_NoteCount_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_NoteCount_Property(IZTypeMap typeMap) : base(typeMap, "NoteCount", "noteCount", typeof (uint), (object) 0U, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NoteCount);

  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NoteCount = (uint) (val ?? (object) 0U);
}

public class UserScoreHistoryObjectDescriptor_NotesExtra_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_NotesExtra_Property(IZTypeMap typeMap) : base(typeMap, "NotesExtra", "notesExtra", typeof (uint), (object) 0U, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
    this.IsObservable = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NotesExtra);

  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NotesExtra = (uint) (val ?? (object) 0U);
}

/// <summary>
/// NotesMissed is readable only. It has no SetValue override, is not marked settable, is ignored
/// for input and output, and unlike the other count members is not observable.
/// </summary>
public class UserScoreHistoryObjectDescriptor_NotesMissed_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_NotesMissed_Property(IZTypeMap typeMap) : base(typeMap, "NotesMissed", "notesMissed", typeof (uint), (object) 0U, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).NotesMissed);
}

public class UserScoreHistoryObjectDescriptor_Options_Property : ZPropertyDescriptor {
  /// <summary>
  /// Options has no default and is marked settable while also being ignored for both input and
  /// output.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_Options_Property(IZTypeMap typeMap) : base(typeMap, "Options", "options", typeof (GradingOptions), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsSettable = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Options);

  /// <summary>
  /// Unlike the numeric members, there is no null-to-default step here. The raw value and the
  /// member name "Options" go straight to RequireReference&lt;GradingOptions&gt;.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Options = ZTypeDescriptor.RequireReference<GradingOptions>(val, "Options");
}

public class UserScoreHistoryObjectDescriptor_Id_Property : ZPropertyDescriptor {
  /// <summary>
  /// Id is the only string member in this set that is both settable and not excluded from input or
  /// output.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof (string), null, new HashSet<string>(), null, false) {
    this.IsSettable = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Id);

  /// <summary>
  /// The string passed to RequireReference is the member name, matching the name given to the base
  /// constructor.
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
}

public class UserScoreHistoryObjectDescriptor_KeyId_Property : ZPropertyDescriptor {
  /// <summary>
  /// KeyId is the only descriptor here that passes true as the final base-constructor argument.
  /// Like the other ignored identifiers, it has no setter.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof (string), null, new HashSet<string>(), null, true) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).KeyId);
}

public class UserScoreHistoryObjectDescriptor_ItemId_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof (string), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).ItemId);
}

public class UserScoreHistoryObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof (string), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Uuid);
}

/// <summary>
/// EventProperties and EventTags share the Dictionary&lt;string, object&gt; type and the same
/// read-only, ignored flags.
/// </summary>
public class UserScoreHistoryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<string, object>), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).EventProperties);
}

public class UserScoreHistoryObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
  public UserScoreHistoryObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof (Dictionary<string, object>), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).EventTags);
}

public class UserScoreHistoryObjectDescriptor_Log_Property : ZPropertyDescriptor {
  /// <summary>
  /// Log exposes the object's IZLogger for reading only, and is kept out of input and output.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof (IZLogger), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Log);
}

public class UserScoreHistoryObjectDescriptor_Context_Property : ZPropertyDescriptor {
  /// <summary>
  /// Context is settable even though input and output both ignore it, matching how Options is set
  /// up.
  /// </summary>
  public UserScoreHistoryObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof (IZContext), null, new HashSet<string>(), null, false) {
    this.IsInputIgnored = true;
    this.IsOutputIgnored = true;
    this.IsSettable = true;
    this.IsInherited = true;
  }

  public override object GetValue(object o) => (object) ((o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Context);

  /// <summary>
  /// The setter assigns whatever RequireReference&lt;IZContext&gt; returns for val, labelled
  /// "Context".
  /// </summary>
  public override void SetValue(object o, object val) => (o as UserScoreHistory ?? throw new System.NullReferenceException(string.Format("{0} is not a UserScoreHistory", (object) o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
}
