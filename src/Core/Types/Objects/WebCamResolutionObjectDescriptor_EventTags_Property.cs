/*
 * Exposes a WebCamResolution's EventTags, declared as Dictionary<string, object>, for reading
 * only; the descriptor is marked inherited and excluded from input and output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_EventTags_Property(IZTypeMap typeMap): base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // A null argument throws at o.GetType() before the cast's own exception message can be built.
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).EventTags;
  }
}
}
