/*
 * Returns the IZLogger held in a WebCamResolution's Log member. The property has no setter
 * override and is flagged inherited and ignored for input and output.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_Log_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_Log_Property(IZTypeMap typeMap): base(typeMap, "Log", "log", typeof(IZLogger), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // Passing any object that is not a WebCamResolution throws NullReferenceException naming its
    // type, not InvalidCastException.
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Log;
  }
}
}
