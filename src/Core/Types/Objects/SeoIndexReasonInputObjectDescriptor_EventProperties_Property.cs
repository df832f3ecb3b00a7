/*
 * Describes the EventProperties dictionary of SeoIndexReasonInput as an inherited property that is
 * ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoIndexReasonInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {

  public SeoIndexReasonInputObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
      : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>),
             null, new HashSet<string>(), null, false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  /// <summary>
  /// Only GetValue is overridden and IsSettable is not set here. A non-SeoIndexReasonInput argument
  /// throws NullReferenceException naming its type.
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoIndexReasonInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoIndexReasonInput");
    return obj.EventProperties;
  }
}
}
