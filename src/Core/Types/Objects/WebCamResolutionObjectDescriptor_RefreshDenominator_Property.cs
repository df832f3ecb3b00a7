/*
 * Maps the unsigned RefreshDenominator of a WebCamResolution to a settable property with a default
 * of zero.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebCamResolutionObjectDescriptor_RefreshDenominator_Property : ZPropertyDescriptor {
  public WebCamResolutionObjectDescriptor_RefreshDenominator_Property(IZTypeMap typeMap): base(typeMap, "RefreshDenominator", "refreshDenominator", typeof(uint), (uint)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).RefreshDenominator;
  }
  /// <summary>
  /// A null val becomes 0u, so a zero denominator can be stored this way. A boxed int such as 60 is
  /// not a uint, and the unboxing cast throws InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.Users.WebCams.WebCamResolution ?? throw new NullReferenceException($"{o.GetType()} is not a WebCamResolution")).RefreshDenominator = (uint)(val ?? (uint)0);
  }
}
}
