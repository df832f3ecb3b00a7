/*
 * Maps the ushort CoinCost of a WebPageAction to a settable property with a default of zero.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_CoinCost_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_CoinCost_Property(IZTypeMap typeMap): base(typeMap, "CoinCost", "coinCost", typeof(ushort), (ushort)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).CoinCost;
  }
  /// <summary>
  /// Null becomes 0. The value must be boxed as ushort, so a boxed int 5 throws
  /// InvalidCastException even though 5 is within the ushort range; a boxed ushort 5 is stored as
  /// 5.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).CoinCost = (ushort)(val ?? (ushort)0);
  }
}
}
