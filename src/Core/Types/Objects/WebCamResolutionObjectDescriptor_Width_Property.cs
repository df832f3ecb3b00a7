/*
 * Maps the integer Width of a WebCamResolution to a settable width property whose default value is
 * zero.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_Width_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_Width_Property(IZTypeMap typeMap): base(typeMap, "Width", "width", typeof(int), (int)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Width;
  }
  /// <summary>
  /// A null val is written as 0 rather than rejected. A value boxed as anything but int, for
  /// example a boxed short, throws InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Width = (int)(val ?? (int)0);
  }
}
}
