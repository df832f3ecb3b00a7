/*
 * Reads and writes the unsigned RefreshNumerator of a WebCamResolution, declared with type uint
 * and a default of zero.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_RefreshNumerator_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_RefreshNumerator_Property(IZTypeMap typeMap): base(typeMap, "RefreshNumerator", "refreshNumerator", typeof(uint), (uint)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).RefreshNumerator;
  }
  /// <summary>
  /// Unboxing needs an exact uint. Null maps to 0, a boxed uint 60000 is stored unchanged, and a
  /// boxed int or long throws InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).RefreshNumerator = (uint)(val ?? (uint)0);
  }
}
}
