/*
 * Exposes a WebPageAction's FileId as a settable string property whose last base constructor
 * argument is true.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_FileId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_FileId_Property(IZTypeMap typeMap): base(typeMap, "FileId", "fileId", typeof(string), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileId;
  }
  /// <summary>
  /// No RequireReference check runs here, unlike for Id or Title. A missing val, or a val of any
  /// other type such as a boxed Guid, silently stores null.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileId = val as string;
  }
}
}
