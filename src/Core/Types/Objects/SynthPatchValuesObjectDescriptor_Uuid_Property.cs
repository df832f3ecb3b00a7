/*
 * Read-only string descriptor for SynthPatchValues.Uuid, flagged input-ignored, output-ignored and
 * inherited. SynthPatchValuesObjectDescriptor registers it alongside the four settable members.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_Uuid_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // Only the target type is checked, and the Uuid getter's result, null included, is
         // returned unchanged.
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.Uuid;
      }
   }
}
