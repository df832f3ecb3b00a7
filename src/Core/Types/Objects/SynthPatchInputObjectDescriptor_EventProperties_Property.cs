/*
 * Gives the type map read access to SynthPatchInput.EventProperties, a string-keyed dictionary,
 * flagged input-ignored, output-ignored and inherited. Unlike the Context descriptor, it leaves
 * IsSettable unset and overrides no SetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // A target that is not a SynthPatchInput throws NullReferenceException, and the message
         // names the target's runtime type.
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.EventProperties;
      }
   }
}
