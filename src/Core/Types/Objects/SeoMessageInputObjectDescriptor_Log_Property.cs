/*
 * Describes the IZLogger in SeoMessageInput.Log, flagged as inherited and ignored on input and
 * output, with only a getter.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Log_Property : ZPropertyDescriptor {
  public SeoMessageInputObjectDescriptor_Log_Property(IZTypeMap typeMap)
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
  /// Casts o to SeoMessageInput and returns its logger. Another type throws NullReferenceException,
  /// and so does a null o, through o.GetType().
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoMessageInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
    return obj.Log;
  }
}
}
