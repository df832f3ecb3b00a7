/*
 * Reads and writes a WebPageAction's Preview string, passing true as the last base argument and
 * giving no default.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Preview_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Preview_Property(IZTypeMap typeMap): base(typeMap, "Preview", "preview", typeof(string), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Preview;
  }
  /// <summary>
  /// Any val that is not a string, null included, is stored as null, so a wrongly typed input
  /// clears Preview without an error.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Preview = val as string;
  }
}
}
