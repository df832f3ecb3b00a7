/*
 * Exposes the Context property of SeoIndexReasonInput to the type map as an IZContext that can be
 * read and written, but is flagged as inherited and ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoIndexReasonInputObjectDescriptor_Context_Property : ZPropertyDescriptor {
  public SeoIndexReasonInputObjectDescriptor_Context_Property(IZTypeMap typeMap)
      : base(
          typeMap,
          "Context",
          "context",
          typeof(IZContext),
          null,
          new HashSet<string>(),
          null,
          false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsSettable = true;
    IsInherited = true;
  }
  /// <summary>
  /// Casts o to SeoIndexReasonInput; any other type throws NullReferenceException naming its
  /// runtime type, and a null o throws from the o.GetType() call in the message.
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoIndexReasonInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoIndexReasonInput");
    return obj.Context;
  }
  public override void SetValue(object o, object val) {
    var obj = o as Veldetro.Core.Analytics.SeoIndexReasonInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoIndexReasonInput");
    // Writes go through RequireReference with the name "Context" rather than a plain cast.
    obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
  }
}
}
