/*
 * Exposes a WebPageAction's Section, typed as WebPageSection, as a settable property with a null
 * default and false as its last base argument.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Section_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Section_Property(IZTypeMap typeMap): base(typeMap, "Section", "section", typeof(Veldetro.Core.WebPages.WebPageSection), default(object), [], default(IApiAuthorize), false) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Section;
  }
  /// <summary>
  /// The value goes through RequireReference&lt;WebPageSection&gt; with the name "Section", the
  /// same pattern this type uses for SectionId, Id, Title and Url, rather than a plain as-cast.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Section = ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageSection>(val, "Section");
  }
}
}
