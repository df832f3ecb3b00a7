/*
 * Reads and writes the FileVersionId string of a WebPageAction. The base constructor's last
 * argument is true and no default value is given.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_FileVersionId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_FileVersionId_Property(IZTypeMap typeMap): base(typeMap, "FileVersionId", "fileVersionId", typeof(string), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileVersionId;
  }
  /// <summary>
  /// val as string stores null both for a null input and for a value of any other type, and never
  /// throws on the value itself.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileVersionId = val as string;
  }
}
}
