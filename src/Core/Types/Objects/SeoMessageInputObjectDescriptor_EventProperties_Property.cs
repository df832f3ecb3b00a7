/*
 * Describes the EventProperties dictionary of SeoMessageInput as an inherited property that is
 * ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor {

  public SeoMessageInputObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
      : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>),
             null, new HashSet<string>(), null, false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }

  /// <summary>
  /// Only GetValue is overridden and IsSettable is not set. A non-SeoMessageInput argument throws
  /// NullReferenceException naming its type.
  /// </summary>
  public override object GetValue(object o) {
    var obj = o as Veldetro.Core.Analytics.SeoMessageInput ??
              throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
    return obj.EventProperties;
  }
}
}
