/*
 * Maps a WebPageAction's Url string to a settable url property with no default value and false as
 * its last base argument.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Url_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Url_Property(IZTypeMap typeMap): base(typeMap, "Url", "url", typeof(string), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Url;
  }
  /// <summary>
  /// The receiver cast is evaluated before RequireReference&lt;string&gt;, so a target that is not
  /// a WebPageAction throws NullReferenceException before val is checked under the name "Url".
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Url = ZTypeDescriptor.RequireReference<string>(val, "Url");
  }
}
}
