/*
 * Maps the nullable int PageCount of a WebPageAction to a settable property with a null default
 * and true as the last base argument.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_PageCount_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_PageCount_Property(IZTypeMap typeMap): base(typeMap, "PageCount", "pageCount", typeof(int?), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).PageCount;
  }
  /// <summary>
  /// as int? keeps null as null. A boxed long such as 12L also becomes null, so the count is
  /// cleared instead of an exception being thrown.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).PageCount = val as int?;
  }
}
}
