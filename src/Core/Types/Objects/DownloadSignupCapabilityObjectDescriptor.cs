/*
 * Describes three members of DownloadSignupCapability to the IZ type map: EventTags, Log and
 * Context. Each one is its own ZPropertyDescriptor subclass that casts the incoming object and
 * reads that member. All three are flagged input-ignored, output-ignored and inherited. Only
 * Context is also settable and overrides SetValue.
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
  public class DownloadSignupCapabilityObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Registers the member under its C# name and a camel-cased name as a Dictionary&lt;String,
    /// object?&gt;. There is no SetValue override, and IsSettable is left unset to match.
    /// </summary>
    public DownloadSignupCapabilityObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, object?>), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      // A non-DownloadSignupCapability argument throws NullReferenceException with the runtime
      // type in the message. A null argument also throws, because o.GetType() is evaluated inside
      // the throw expression.
      return (o as DownloadSignupCapability ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCapability", o.GetType()))).EventTags;
    }


  }

  
  public class DownloadSignupCapabilityObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Same flags and getter shape as EventTags, typed as IZLogger, so the logger can be read
    /// through the descriptor but never assigned.
    /// </summary>
    public DownloadSignupCapabilityObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCapability ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCapability", o.GetType()))).Log;
    }


  }

  
  public class DownloadSignupCapabilityObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    public DownloadSignupCapabilityObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<String>(), null, false)
    {
      IsInputIgnored = true;
      IsOutputIgnored = true;
      // Context is the one member here that is settable while still ignored for input and output.
      IsSettable = true;
      IsInherited = true;
    } 
    public override object? GetValue(object o) 
    {
      return (o as DownloadSignupCapability ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCapability", o.GetType()))).Context;
    }

    /// <summary>
    /// The incoming value goes through RequireReference&lt;IZContext&gt; together with the name
    /// "Context", and what it returns is assigned.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupCapability ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupCapability", o.GetType()))).Context = RequireReference<IZContext>(val, "Context");
    }

  }
}
