/*
 * Reads and writes the string Id of a WebPageAction. The descriptor is settable and flagged
 * inherited but, unlike Uuid, is not ignored for input or output.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Id_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(string), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Id;
  }
  /// <summary>
  /// Writes pass through RequireReference&lt;string&gt; with the name "Id", rather than the as-cast
  /// used by optional strings such as FileId.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
  }
}
}
