/*
 * Reads and writes a WebPageAction's Title string through a settable property with a null default
 * and false as its last base argument.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Title_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Title_Property(IZTypeMap typeMap): base(typeMap, "Title", "title", typeof(string), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Title;
  }
  /// <summary>
  /// This setter hands val to RequireReference&lt;string&gt; with the name "Title", unlike Preview
  /// or DesignId, which store null for a non-string input.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
  }
}
}
