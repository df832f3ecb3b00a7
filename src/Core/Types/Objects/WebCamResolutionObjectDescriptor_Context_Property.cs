/*
 * Reads and writes the IZContext held in a WebCamResolution's Context member, with the property
 * flagged settable and inherited but ignored for input and output.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_Context_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_Context_Property(IZTypeMap typeMap): base(typeMap, "Context", "context", typeof(IZContext), default(object), [], default(IApiAuthorize), false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsSettable = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Context;
  }
  /// <summary>
  /// The receiver cast is evaluated before val is passed to RequireReference, so a wrong target
  /// type throws before the value is examined.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
  }
}
}
