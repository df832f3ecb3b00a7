/*
 * Maps the integer Height of a WebCamResolution to a settable property named height whose declared
 * default is zero.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_Height_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_Height_Property(IZTypeMap typeMap): base(typeMap, "Height", "height", typeof(int), (int)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Height;
  }
  /// <summary>
  /// A null val is stored as 0. A value boxed as any type other than int, such as a boxed long
  /// 720L, fails the unboxing cast with InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).Height = (int)(val ?? (int)0);
  }
}
}
