/*
 * Exposes SynthPatchInput.Patch, a nested SynthPatchValues object, as a settable type-map
 * property. The members of that nested type are described by SynthPatchValuesObjectDescriptor
 * further down.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_Patch_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_Patch_Property(IZTypeMap typeMap) : base(typeMap, "Patch", "patch", typeof(Veldetro.Core.Synths.SynthPatchValues), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.Patch;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // Unlike the enum setters, this setter substitutes no fallback value. Val goes through
         // ZTypeDescriptor.RequireReference under the name "Patch", and whatever that call returns
         // is stored.
         Veldetro.Core.Synths.SynthPatchValues _typedVal = ZTypeDescriptor.RequireReference<Veldetro.Core.Synths.SynthPatchValues>(val, "Patch");

         _obj.Patch = (Veldetro.Core.Synths.SynthPatchValues)_typedVal;
      }
   }
}
