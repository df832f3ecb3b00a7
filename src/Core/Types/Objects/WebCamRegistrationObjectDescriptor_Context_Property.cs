/*
 * Exposes the Context member of a WebCamRegistration, typed IZContext, as a property descriptor
 * that reads it through GetValue and writes it through SetValue.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamRegistrationObjectDescriptor_Context_Property : ZPropertyDescriptor {
  public WebCamRegistrationObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsSettable = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // A null o fails at o.GetType() with the runtime's own NullReferenceException. An object of
    // any other type reaches the explicit throw, whose message names that type.
    return (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamRegistration")).Context;
  }
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamRegistration ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamRegistration")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
  }
}
}
