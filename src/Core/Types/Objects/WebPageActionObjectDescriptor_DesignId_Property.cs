/*
 * Reads and writes a WebPageAction's DesignId string, with the last base constructor argument set
 * to true and no default value.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_DesignId_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_DesignId_Property(IZTypeMap typeMap): base(typeMap, "DesignId", "designId", typeof(string), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).DesignId;
  }
  /// <summary>
  /// The as-cast turns null or any non-string value, for example a boxed int, into null, so this
  /// setter clears DesignId instead of throwing.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).DesignId = val as string;
  }
}
}
