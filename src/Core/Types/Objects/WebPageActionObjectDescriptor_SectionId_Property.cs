/*
 * Maps a WebPageAction's SectionId string to a settable property whose last base argument is
 * false, in contrast to optional strings such as FileId.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_SectionId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_SectionId_Property(IZTypeMap typeMap): base(typeMap, "SectionId", "sectionId", typeof(string), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).SectionId;
  }
  /// <summary>
  /// The target is cast first, so a wrong object type throws before RequireReference&lt;string&gt;
  /// sees val under the name "SectionId".
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).SectionId = ZTypeDescriptor.RequireReference<string>(val, "SectionId");
  }
}
}
