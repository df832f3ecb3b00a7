/*
 * Gives read access to a WebCamResolution's EventProperties, declared as Dictionary<string,
 * object> with a null default, and flags it inherited and ignored for input and output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap): base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // There is no SetValue override in this class, so any write through this descriptor falls to
    // ZPropertyDescriptor's own behaviour.
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).EventProperties;
  }
}
}
