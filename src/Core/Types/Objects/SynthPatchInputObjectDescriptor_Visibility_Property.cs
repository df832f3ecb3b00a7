/*
 * Exposes SynthPatchInput.Visibility, a SynthVisibility enum, as a settable property of the type
 * map, read by GetValue and written by SetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_Visibility_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_Visibility_Property(IZTypeMap typeMap) : base(typeMap, "Visibility", "visibility", typeof(Veldetro.Core.Synths.SynthVisibility), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.Visibility;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // When val is null, the stored value becomes SynthVisibility.Private, not the null
         // default given to the base constructor. A non-null value must unbox to SynthVisibility,
         // or the cast throws InvalidCastException.
         object _typedVal = val ?? Veldetro.Core.Synths.SynthVisibility.Private;

         _obj.Visibility = (Veldetro.Core.Synths.SynthVisibility)_typedVal;
      }
   }
}
