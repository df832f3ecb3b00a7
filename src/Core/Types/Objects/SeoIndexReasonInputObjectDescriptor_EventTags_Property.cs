/*
 * Describes the EventTags dictionary of SeoIndexReasonInput, flagged as inherited and ignored on
 * input and output, with no SetValue override.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoIndexReasonInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor {

  public SeoIndexReasonInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // The as-cast with a throw expression turns a wrong object type into a NullReferenceException
    // that names the type.
    var obj  = o as Veldetro.Core.Analytics.SeoIndexReasonInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoIndexReasonInput");
    return obj.EventTags;
  }
}
}
