/*
 * Maps the uint FlagVal of a WebPageAction to a settable property with zero as its declared
 * default.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_FlagVal_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_FlagVal_Property(IZTypeMap typeMap): base(typeMap, "FlagVal", "flagVal", typeof(uint), (uint)0, [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FlagVal;
  }
  /// <summary>
  /// Null writes 0. A boxed uint is stored as is, but a boxed int holding the same number fails the
  /// unboxing cast with InvalidCastException.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FlagVal = (uint)(val ?? (uint)0);
  }
}
}
