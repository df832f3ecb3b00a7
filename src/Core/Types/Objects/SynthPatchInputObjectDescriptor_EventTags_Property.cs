/*
 * Read-only descriptor for SynthPatchInput.EventTags, typed Dictionary<string, object> and flagged
 * input-ignored, output-ignored and inherited, in the same way as the EventProperties descriptor.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // The as-cast accepts SynthPatchInput and its subclasses. Any other type throws with its
         // runtime type in the message, and a null o throws from the GetType call.
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.EventTags;
      }
   }
}
