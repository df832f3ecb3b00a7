/*
 * Describes the properties of ScoreVersionGrant, ScoreVersionList and ScoreVersion for the type
 * map passed in as typeMap. Each property class pairs a PascalCase member name with a camel-cased
 * second name, a CLR type and a default value. Each one reads, and where it overrides SetValue
 * also writes, its member by casting the untyped object to the owning type. The two object
 * descriptor classes build their property descriptors with the same typeMap and register them
 * through LoadProperty in a fixed order. Flags set in each constructor mark a property as
 * settable, ignored for input or output, or inherited.
 */
namespace Veldetro.Core.Types.Objects
{
  /// <summary>
  /// Exposes ScoreVersionGrant.Url as a string with a null default. The same base-constructor
  /// argument pattern repeats in every property class below, so comparing those arguments across
  /// classes shows how the properties differ.
  /// </summary>
  public class ScoreVersionGrantObjectDescriptor_Url_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// This descriptor passes an empty string set and a final false to the base. Entries and
    /// ScoreVersionList.Score pass a set holding a single null instead, and several nullable
    /// members pass true as the final argument.
    /// </summary>
    public ScoreVersionGrantObjectDescriptor_Url_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Url", "url", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Marked settable to match the SetValue override below. The Uuid, EventProperties, EventTags
      // and Log descriptors leave this flag unset and define no setter of their own.
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      // The `as` cast sends an object of the wrong type to the throw expression, which reports
      // that object's runtime type. For example, passing a ScoreVersion raises a
      // NullReferenceException saying ScoreVersion is not a ScoreVersionGrant. Every getter and
      // setter in the file guards its cast the same way, each against its own owning type.
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Url;
    }
    /// <summary>
    /// The grant's Url receives whatever RequireReference returns for val, called with the member
    /// name "Url".
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Url = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Url");
    }
  }
  /// <summary>
  /// Same shape as the Url descriptor, for the UploadMethod string. The value is written through
  /// RequireReference with the name "UploadMethod".
  /// </summary>
  public class ScoreVersionGrantObjectDescriptor_UploadMethod_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_UploadMethod_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UploadMethod", "uploadMethod", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadMethod;
    }
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadMethod = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UploadMethod");
    }
  }
  /// <summary>
  /// Same shape again for UploadContentType, with a null default and a write through
  /// RequireReference.
  /// </summary>
  public class ScoreVersionGrantObjectDescriptor_UploadContentType_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_UploadContentType_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UploadContentType", "uploadContentType", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadContentType;
    }
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadContentType = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UploadContentType");
    }
  }
  public class ScoreVersionGrantObjectDescriptor_UploadContentLength_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// A long member whose default is a boxed 0L, so the default given to the base already has the
    /// member's own type.
    /// </summary>
    public ScoreVersionGrantObjectDescriptor_UploadContentLength_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UploadContentLength", "uploadContentLength", typeof(long), (object)0L, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadContentLength;
    }
    /// <summary>
    /// The setter unboxes val directly to long and maps null to 0L. A boxed value of another
    /// numeric type, such as an int 5, cannot be unboxed to long and throws InvalidCastException.
    /// Callers must therefore pass a boxed long or null.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).UploadContentLength = (long)(val ?? 0L);
    }
  }
  public class ScoreVersionGrantObjectDescriptor_ExpiresAt_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Unlike UploadContentLength, the default handed to the base is null even though DateTime is a
    /// value type. The declared default and the setter's fallback for null therefore differ.
    /// </summary>
    public ScoreVersionGrantObjectDescriptor_ExpiresAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ExpiresAt", "expiresAt", typeof(System.DateTime), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).ExpiresAt;
    }
    /// <summary>
    /// A null val stores default(DateTime), which is DateTime.MinValue, in place of the previous
    /// expiry. Any non-null val must be a boxed DateTime for the unbox to succeed.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).ExpiresAt = (System.DateTime)(val ?? default(System.DateTime));
    }
  }
  public class ScoreVersionGrantObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // The chained assignment sets all three flags to true in one statement. With no SetValue
      // override, this class gives Uuid only a getter.
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Uuid;
    }
  }
  public class ScoreVersionGrantObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      // Returns whatever the grant's EventProperties holds, which the descriptor types as
      // Dictionary<string, object>.
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).EventProperties;
    }
  }
  /// <summary>
  /// Same flags and typing as EventProperties, applied to EventTags.
  /// </summary>
  public class ScoreVersionGrantObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).EventTags;
    }
  }
  public class ScoreVersionGrantObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The logger is typed as IZLogger but flagged like the other inherited members: ignored for
    /// input and for output, and getter only.
    /// </summary>
    public ScoreVersionGrantObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Log;
    }
  }
  public class ScoreVersionGrantObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionGrantObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Context is the only inherited member of the grant that is also marked settable, so it has
      // a setter even though it is ignored for input and output.
      IsInputIgnored = IsOutputIgnored = IsSettable = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Context;
    }
    /// <summary>
    /// Assigns the IZContext that RequireReference returns for val under the name "Context".
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionGrant ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionGrant")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
    }
  }
  public class ScoreVersionListObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
  {
    /// <summary>
    /// Builds the descriptor for ScoreVersionList under the names "ScoreVersionList" and
    /// "ScoreVersionListInput". Every property descriptor it creates receives the same typeMap.
    /// </summary>
    public ScoreVersionListObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreVersionList", "ScoreVersionListInput", typeof(Veldetro.Core.Songs.Scores.ScoreVersionList), false, false)
    {
      // Registers the list's ten property descriptors, one LoadProperty call each, in the order
      // written here.
      LoadProperty(new ScoreVersionListObjectDescriptor_Entries_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_Score_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_ReleasedVersionNumber_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_NewestDraftVersionNumber_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_HasPendingDraft_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new ScoreVersionListObjectDescriptor_Context_Property(typeMap));
    }
  }
  public class ScoreVersionListObjectDescriptor_Entries_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Entries is typed as List&lt;ScoreVersion&gt; with a null default. The set passed to the base
    /// holds one null entry, unlike the empty sets used by most descriptors in this file.
    /// </summary>
    public ScoreVersionListObjectDescriptor_Entries_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Entries", "entries", typeof(System.Collections.Generic.List<Veldetro.Core.Songs.Scores.ScoreVersion>), (object)null, new System.Collections.Generic.HashSet<string> { null }, (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Entries;
    }
    /// <summary>
    /// RequireReference receives the whole list under the name "Entries". This setter assigns the
    /// result as returned and does not check individual entries.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Entries = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.Songs.Scores.ScoreVersion>>(val, "Entries");
    }
  }
  public class ScoreVersionListObjectDescriptor_Score_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The final base argument is true here, and the setter below uses an `as` cast. ScoreVersion's
    /// own Score descriptor instead pairs false with RequireReference.
    /// </summary>
    public ScoreVersionListObjectDescriptor_Score_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(Veldetro.Core.Songs.Scores.Score), (object)null, new System.Collections.Generic.HashSet<string> { null }, (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Score;
    }
    /// <summary>
    /// The `as Score` cast stores null both when val is null and when val is of another type. For
    /// example, passing a ScoreVersion clears Score instead of throwing.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Score = val as Veldetro.Core.Songs.Scores.Score;
    }
  }
  public class ScoreVersionListObjectDescriptor_ReleasedVersionNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Typed uint? with a null default and a final argument of true, the same pairing seen on the
    /// other members that are written through an `as` cast.
    /// </summary>
    public ScoreVersionListObjectDescriptor_ReleasedVersionNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ReleasedVersionNumber", "releasedVersionNumber", typeof(uint?), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).ReleasedVersionNumber;
    }
    /// <summary>
    /// The `as uint?` cast yields a number only when val is a boxed uint. A boxed int 3 or a boxed
    /// long 3 both become null, so the released number is cleared rather than set to 3.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).ReleasedVersionNumber = val as uint?;
    }
  }
  public class ScoreVersionListObjectDescriptor_NewestDraftVersionNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_NewestDraftVersionNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NewestDraftVersionNumber", "newestDraftVersionNumber", typeof(uint?), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
    {
      // Ignored for input and output, but neither inherited nor settable. Its value reaches
      // callers only through the getter below.
      IsInputIgnored = IsOutputIgnored = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).NewestDraftVersionNumber;
    }
  }
  public class ScoreVersionListObjectDescriptor_HasPendingDraft_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The default passed here is a plain false, matching the bool type, where reference members
    /// pass null.
    /// </summary>
    public ScoreVersionListObjectDescriptor_HasPendingDraft_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "HasPendingDraft", "hasPendingDraft", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Flagged like NewestDraftVersionNumber, with no setter. HasPendingDraft is read from the
      // list only.
      IsInputIgnored = IsOutputIgnored = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).HasPendingDraft;
    }
  }
  public class ScoreVersionListObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Same flags as the grant's Uuid descriptor; only the cast target differs.
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Uuid;
    }
  }
  public class ScoreVersionListObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Inherited and ignored for input and output, read only, exactly as on the grant.
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).EventProperties;
    }
  }
  public class ScoreVersionListObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // Same as EventProperties above, applied to the list's EventTags.
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).EventTags;
    }
  }
  public class ScoreVersionListObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // The logger descriptor matches the grant's Log descriptor, with a getter only.
      IsInputIgnored = IsOutputIgnored = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Log;
    }
  }
  public class ScoreVersionListObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public ScoreVersionListObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      // As on the grant, Context is the list's only inherited member that is also settable.
      IsInputIgnored = IsOutputIgnored = IsSettable = IsInherited = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Context;
    }
    /// <summary>
    /// Writes the context through RequireReference under the name "Context", with the same cast
    /// guard as the getter.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersionList ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersionList")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
    }
  }
  public class ScoreVersionObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
  {
    /// <summary>
    /// Describes ScoreVersion under the names "ScoreVersion" and "ScoreVersionInput", with both
    /// trailing flags passed as false like the list descriptor.
    /// </summary>
    public ScoreVersionObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreVersion", "ScoreVersionInput", typeof(Veldetro.Core.Songs.Scores.ScoreVersion), false, false)
    {
      // Registers twenty property descriptors in the listed order, from ScoreGroup through
      // Context, all built with the same typeMap.
      LoadProperty(new ScoreVersionObjectDescriptor_ScoreGroup_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_ScoreId_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Score_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_VersionNumber_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_FileVersionId_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_FileVersion_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_State_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_SourceKind_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_CreatedById_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_OperationId_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Options_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_ReleasedAt_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_ReleasedById_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_CreatedAt_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Sha256_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new ScoreVersionObjectDescriptor_Context_Property(typeMap));
    }
  }
  public class ScoreVersionObjectDescriptor_ScoreGroup_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// ScoreGroup is a plain string with a null default and a false final argument. It is written
    /// through RequireReference.
    /// </summary>
    public ScoreVersionObjectDescriptor_ScoreGroup_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreGroup", "scoreGroup", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).ScoreGroup;
    }
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).ScoreGroup = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScoreGroup");
    }
  }
  public class ScoreVersionObjectDescriptor_ScoreId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// ScoreId follows the same pattern as ScoreGroup.
    /// </summary>
    public ScoreVersionObjectDescriptor_ScoreId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreId", "scoreId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).ScoreId;
    }
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).ScoreId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ScoreId");
    }
  }
  public class ScoreVersionObjectDescriptor_Score_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Unlike ScoreVersionList.Score, this descriptor passes false as the final argument and an
    /// empty set.
    /// </summary>
    public ScoreVersionObjectDescriptor_Score_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(Veldetro.Core.Songs.Scores.Score), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).Score;
    }
    /// <summary>
    /// This setter uses RequireReference with the name "Score", not the `as` cast used for
    /// ScoreVersionList.Score.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).Score = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "Score");
    }
  }
  public class ScoreVersionObjectDescriptor_VersionNumber_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// A uint member with a boxed 0u default, which matches the setter's fallback for null.
    /// </summary>
    public ScoreVersionObjectDescriptor_VersionNumber_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "VersionNumber", "versionNumber", typeof(uint), 0u, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).VersionNumber;
    }
    /// <summary>
    /// Null stores version 0. Otherwise val must be a boxed uint, so a boxed int 2 throws
    /// InvalidCastException at the unbox.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).VersionNumber = (uint)(val ?? 0u);
    }
  }
  public class ScoreVersionObjectDescriptor_FileVersionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// A nullable string with a final argument of true, paired with an `as string` setter below.
    /// </summary>
    public ScoreVersionObjectDescriptor_FileVersionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FileVersionId", "fileVersionId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).FileVersionId;
    }
    /// <summary>
    /// The `as string` cast maps null or any non-string to null. For example, a boxed 42 clears
    /// FileVersionId instead of failing.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).FileVersionId = val as string;
    }
  }
  public class ScoreVersionObjectDescriptor_FileVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The DataFileVersion reference follows the same pairing of a true final argument with an `as`
    /// cast as FileVersionId.
    /// </summary>
    public ScoreVersionObjectDescriptor_FileVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FileVersion", "fileVersion", typeof(Veldetro.Core.Files.DataFileVersion), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, true)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).FileVersion;
    }
    /// <summary>
    /// A value of the wrong type clears FileVersion rather than throwing, just as it does for
    /// FileVersionId.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).FileVersion = val as Veldetro.Core.Files.DataFileVersion;
    }
  }
  public class ScoreVersionObjectDescriptor_State_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The base receives null as the default for this enum-typed member, while the setter falls
    /// back to ScoreVersionState.Unknown.
    /// </summary>
    public ScoreVersionObjectDescriptor_State_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(Veldetro.Core.Songs.Scores.ScoreVersionState), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false)
    {
      IsSettable = true;
    }
    public override object GetValue(object o)
    {
      return (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).State;
    }
    /// <summary>
    /// Null maps to ScoreVersionState.Unknown, so clearing the state stores Unknown rather than
    /// raising an exception. Any other val must unbox to ScoreVersionState.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as Veldetro.Core.Songs.Scores.ScoreVersion ?? throw new System.NullReferenceException($"{o.GetType()} is not a ScoreVersion")).State = (Veldetro.Core.Songs.Scores.ScoreVersionState)(val ?? Veldetro.Core.Songs.Scores.ScoreVersionState.Unknown);
    }
  }
}
