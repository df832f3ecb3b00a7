/*
 * Read-only descriptor for SynthPatchValues.EventTags, typed Dictionary<string, object> and
 * flagged input-ignored, output-ignored and inherited. It leaves IsSettable off and has no
 * SetValue override.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_EventTags_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // Any object that is not a SynthPatchValues or a subclass is rejected with a
         // NullReferenceException naming its runtime type.
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.EventTags;
      }
   }
}
