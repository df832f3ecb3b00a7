/*
 * Exposes a WebPageAction's Flags, of type WebPageActionFlags, as a property that can be set but
 * is marked output-ignored, unlike the FlagVal descriptor, which only sets IsSettable.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_Flags_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_Flags_Property(IZTypeMap typeMap): base(typeMap, "Flags", "flags", typeof(Veldetro.Core.WebPages.WebPageActionFlags), default(object), [], default(IApiAuthorize), false) {
    IsOutputIgnored = true;
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Flags;
  }
  /// <summary>
  /// A null val falls back to WebPageActionFlags.None instead of the null default passed to the
  /// base constructor.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).Flags = (Veldetro.Core.WebPages.WebPageActionFlags)(val ?? Veldetro.Core.WebPages.WebPageActionFlags.None);
  }
}
}
