/*
 * Maps DownloadSignupCompletion for the IZ type map: one ZObjectDescriptor registers thirteen
 * ZPropertyDescriptor subclasses, each reading or writing one member on an instance cast from
 * object. The completion's own fields are settable, and so is the inherited Token; these fields
 * are username, both password entries, terms version and acceptance, and the marketing opt-in and
 * default. Uuid, EventProperties, EventTags and Log have getters only and are ignored for input
 * and output. Context is ignored the same way yet still settable. Setters differ by value kind:
 * required references go through RequireReference, the Boolean falls back to false on null, and
 * nullable members store null for any value of the wrong type.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;

using Veldetro.Core.Auth;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using System.Text.Json;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
  public class DownloadSignupCompletionObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Registers the type as "DownloadSignupCompletion" and its input form as
    /// "DownloadSignupCompletionInput". Properties load in a fixed sequence: the completion's own
    /// seven first, then the six flagged IsInherited.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "DownloadSignupCompletion", "DownloadSignupCompletionInput", typeof(DownloadSignupCompletion), false, false, (byte)0)
    {
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Username_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Password_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_PasswordAgain_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_TermsVersion_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_TermsAccepted_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_MarketingOptIn_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_MarketingDefault_Property(typeMap));
      // From here on every descriptor sets IsInherited, and Token is the only one of those six not
      // flagged input- or output-ignored.
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Token_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new DownloadSignupCompletionObjectDescriptor_Context_Property(typeMap));
    }
  }


  public class DownloadSignupCompletionObjectDescriptor_Username_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Registered as a String with null in the fifth constructor slot and false in the last. Across
    /// this file the last argument is true only for MarketingOptIn and MarketingDefault, the two
    /// whose setters accept null.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_Username_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Username", "username", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    /// <summary>
    /// Every getter in this file casts with as and throws NullReferenceException naming the runtime
    /// type when the object is not a DownloadSignupCompletion. A null argument throws too, since
    /// o.GetType() runs inside the throw expression.
    /// </summary>
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Username;
    }

    /// <summary>
    /// RequireReference&lt;String&gt; receives the value and the name "Username", and its result is
    /// stored. Any null or type handling for required strings therefore happens inside that call
    /// rather than here.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Username = RequireReference<String>(val, "Username");
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_Password_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Password is a plain settable String with no ignore flags, built and assigned exactly like
    /// Username.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_Password_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Password", "password", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Password;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Password = RequireReference<String>(val, "Password");
    }

  }

  
  /// <summary>
  /// Second password entry, kept as its own String property; nothing in this descriptor compares it
  /// with Password.
  /// </summary>
  public class DownloadSignupCompletionObjectDescriptor_PasswordAgain_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public DownloadSignupCompletionObjectDescriptor_PasswordAgain_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PasswordAgain", "passwordAgain", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).PasswordAgain;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).PasswordAgain = RequireReference<String>(val, "PasswordAgain");
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_TermsVersion_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// TermsVersion is another required String, so its setter also routes through RequireReference
    /// with its own name.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_TermsVersion_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TermsVersion", "termsVersion", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).TermsVersion;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).TermsVersion = RequireReference<String>(val, "TermsVersion");
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_TermsAccepted_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Unlike the string properties, this passes false in the fifth slot rather than null, the same
    /// value the setter falls back to.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_TermsAccepted_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "TermsAccepted", "termsAccepted", typeof(Boolean), false, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).TermsAccepted;
    }

    /// <summary>
    /// A null value becomes false. A boxed non-Boolean value, for example the string "true", fails
    /// the unboxing cast with InvalidCastException.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).TermsAccepted = (Boolean) (val ?? false);
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_MarketingOptIn_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Typed as Boolean? with the last base argument true, so null is a value the property can
    /// hold.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_MarketingOptIn_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MarketingOptIn", "marketingOptIn", typeof(Boolean?), null, new HashSet<String>(), null, true)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).MarketingOptIn;
    }

    /// <summary>
    /// The as-cast never throws: null stays null. A value of another type, for example the string
    /// "yes", is also stored as null rather than rejected.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).MarketingOptIn = val as Boolean?;
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_MarketingDefault_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// MarketingConsentRule is used as a nullable value type here, so the descriptor's type is
    /// MarketingConsentRule? and the last argument is true.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_MarketingDefault_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MarketingDefault", "marketingDefault", typeof(MarketingConsentRule?), null, new HashSet<String>(), null, true)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).MarketingDefault;
    }

    /// <summary>
    /// Same as-cast rule as MarketingOptIn: a boxed MarketingConsentRule is kept, while null is
    /// stored as null.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).MarketingDefault = val as MarketingConsentRule?;
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_Token_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Token sets both IsSettable and IsInherited and, unlike every other inherited member in this
    /// file, none of the ignore flags.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_Token_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Token", "token", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Token;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Token = RequireReference<String>(val, "Token");
    }

  }

  
  public class DownloadSignupCompletionObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Uuid can be read through this descriptor but not written: there is no SetValue override and
    /// no IsSettable, and it is ignored for both input and output.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Uuid;
    }


  }

  
  public class DownloadSignupCompletionObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// EventProperties is typed Dictionary&lt;String, object?&gt; and, like Uuid, is readable but
    /// neither settable nor mapped for input or output.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, object?>), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).EventProperties;
    }


  }

  
  public class DownloadSignupCompletionObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Mirrors the EventProperties descriptor apart from the member its getter reads.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, object?>), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).EventTags;
    }


  }

  
  public class DownloadSignupCompletionObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Exposes the object's IZLogger for reading only; the getter hands back whatever reference the
    /// Log member holds.
    /// </summary>
    public DownloadSignupCompletionObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Log;
    }


  }

  
  public class DownloadSignupCompletionObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public DownloadSignupCompletionObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      // Context is ignored for input and output yet still settable, the only such combination in
      // this file.
      IsSettable = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Context;
    }

    /// <summary>
    /// The value goes through RequireReference&lt;IZContext&gt; with the name "Context" before it
    /// is assigned.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCompletion ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCompletion", o.GetType()))).Context = RequireReference<IZContext>(val, "Context");
    }

  }
}
