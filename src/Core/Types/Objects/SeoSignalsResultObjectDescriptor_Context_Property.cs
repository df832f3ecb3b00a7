/*
 * Exposes SeoSignalsResult.Context as a settable IZContext property that is flagged as inherited
 * and ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_Context_Property : ZPropertyDescriptor {
  public SeoSignalsResultObjectDescriptor_Context_Property(IZTypeMap typeMap)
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
  /// Both accessors cast o to SeoSignalsResult. Any other type throws NullReferenceException naming
  /// it, and a null o throws from o.GetType() while the message is built.
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoSignalsResult ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
    return obj.Context;
  }
  public override void SetValue(object o, object val) {
    var obj = o as Veldetro.Core.Analytics.SeoSignalsResult ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
    // Writes pass through RequireReference with the name "Context".
    obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
  }
}
}
