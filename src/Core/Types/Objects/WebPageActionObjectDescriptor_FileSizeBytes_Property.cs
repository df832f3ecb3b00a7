/*
 * Maps the nullable long FileSizeBytes of a WebPageAction to a settable property with a null
 * default.
 */
using System;
using System.Collections.Immutable;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
public class WebPageActionObjectDescriptor_FileSizeBytes_Property : ZPropertyDescriptor {
  public WebPageActionObjectDescriptor_FileSizeBytes_Property(IZTypeMap typeMap): base(typeMap, "FileSizeBytes", "fileSizeBytes", typeof(long?), default(object), [], default(IApiAuthorize), true) {
    IsSettable = true;
  }
  public override object GetValue(object o) {
    return (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileSizeBytes;
  }
  /// <summary>
  /// The as long? cast keeps null as null and accepts only a boxed long. A boxed int 1024 also
  /// yields null, which clears the size rather than converting it.
  /// </summary>
  public override void SetValue(object o, object val) {
    (o as Veldetro.Core.WebPages.WebPageAction ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageAction")).FileSizeBytes = val as long?;
  }
}
}
