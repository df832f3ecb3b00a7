/*
 * Maps DownloadSignupRequest for the IZ type map: the object descriptor registers nine property
 * descriptors, each casting the incoming object to DownloadSignupRequest before reading or writing
 * one member. Email, PageId and ActionId are required strings set through RequireReference.
 * RequestId is the one optional string and accepts null. Uuid, EventProperties, EventTags and Log
 * are flagged inherited, ignored for input and output, and have getters only. Context carries the
 * same flags but is also settable.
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

namespace Veldetro.Core.Types.Objects
{
  public class DownloadSignupRequestObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Registers the type as "DownloadSignupRequest" with input name "DownloadSignupRequestInput".
    /// The four request fields load first, then the five inherited members.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "DownloadSignupRequest", "DownloadSignupRequestInput", typeof(DownloadSignupRequest), false, false, (byte)0)
    {
      LoadProperty(new DownloadSignupRequestObjectDescriptor_RequestId_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_Email_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_PageId_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_ActionId_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_Uuid_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_EventProperties_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_EventTags_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_Log_Property(typeMap));
      LoadProperty(new DownloadSignupRequestObjectDescriptor_Context_Property(typeMap));
    }
  }


  public class DownloadSignupRequestObjectDescriptor_RequestId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// The last base argument is true here and false for the other strings in this file, matching
    /// the only string setter that accepts null.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_RequestId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RequestId", "requestId", typeof(String), null, new HashSet<String>(), null, true)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      // As in every getter here, a non-DownloadSignupRequest argument throws
      // NullReferenceException naming its runtime type. A null argument throws from o.GetType()
      // inside the throw expression.
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).RequestId;
    }

    /// <summary>
    /// Uses an as-cast instead of RequireReference: null is stored as null, and a value of another
    /// type, such as a boxed number like 42, is silently stored as null too.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).RequestId = val as String;
    }

  }

  
  public class DownloadSignupRequestObjectDescriptor_Email_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Email is a required String whose setter goes through RequireReference, unlike the optional
    /// RequestId above.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_Email_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Email", "email", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Email;
    }

    /// <summary>
    /// RequireReference&lt;String&gt; gets the value and the name "Email", and its result is what
    /// is stored.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Email = RequireReference<String>(val, "Email");
    }

  }

  
  public class DownloadSignupRequestObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// PageId follows the same required-string pattern as Email, including the RequireReference
    /// setter.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).PageId;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).PageId = RequireReference<String>(val, "PageId");
    }

  }

  
  public class DownloadSignupRequestObjectDescriptor_ActionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// ActionId is the last of the four request fields and is also a required String.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_ActionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ActionId", "actionId", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).ActionId;
    }

    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).ActionId = RequireReference<String>(val, "ActionId");
    }

  }

  
  public class DownloadSignupRequestObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Uuid is readable only: no IsSettable, no SetValue, and ignored for both input and output.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Uuid;
    }


  }

  
  public class DownloadSignupRequestObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// EventProperties and EventTags share the Dictionary&lt;String, object?&gt; type and the same
    /// read-only, ignored, inherited flags.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, object?>), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).EventProperties;
    }


  }

  
  public class DownloadSignupRequestObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public DownloadSignupRequestObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, object?>), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).EventTags;
    }


  }

  
  public class DownloadSignupRequestObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Log exposes the request's IZLogger through a getter only, with no setter override.
    /// </summary>
    public DownloadSignupRequestObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Log;
    }


  }

  
  public class DownloadSignupRequestObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public DownloadSignupRequestObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      // Context is the only inherited member here that is also settable, and the only one with a
      // SetValue override.
      IsSettable = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Context;
    }

    /// <summary>
    /// The value is passed through RequireReference&lt;IZContext&gt; with the name "Context", and
    /// its result is assigned.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupRequest ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupRequest", o.GetType()))).Context = RequireReference<IZContext>(val, "Context");
    }

  }
}
