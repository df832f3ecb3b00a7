/*
 * Maps the integer Order of a WebPageAction to a settable property with zero as its default.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Order_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Order_Property(IZTypeMap typeMap): base(typeMap, "Order", "order", typeof(int), (int)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Order;
  }
  /// <summary>
  /// A null val stores 0, matching the declared default. The cast requires exactly int, so a boxed
  /// long or short throws InvalidCastException on unboxing.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Order = (int)(val ?? (int)0);
  }
}
}
