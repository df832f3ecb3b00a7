/*
 * Describes SeoMessageInput.EventTags, a string-keyed dictionary, as inherited and ignored on
 * input and output, with no setter override.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor {

  public SeoMessageInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false) {
    IsInputIgnored = true;
    IsOutputIgnored = true;
    IsInherited = true;
  }
  public override object GetValue(object o) {
    // Returns the dictionary itself; a wrong object type throws NullReferenceException built from
    // o.GetType().
    var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
    return obj.EventTags;
  }
}
}
