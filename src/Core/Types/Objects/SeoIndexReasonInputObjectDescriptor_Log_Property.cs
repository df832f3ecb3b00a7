/*
 * Describes the IZLogger held in the Log property of SeoIndexReasonInput, flagged as inherited and
 * ignored on input and output. It overrides only GetValue.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoIndexReasonInputObjectDescriptor_Log_Property : ZPropertyDescriptor {
  public SeoIndexReasonInputObjectDescriptor_Log_Property(IZTypeMap typeMap)
      : base(
          typeMap,
          "Log",
          "log",
          typeof(IZLogger),
          null,
          new HashSet<string>(),
          null,
          false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  /// <summary>
  /// Returns the logger as object; passing anything other than a SeoIndexReasonInput throws
  /// NullReferenceException.
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoIndexReasonInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoIndexReasonInput");
    return obj.Log;
  }
}
}
