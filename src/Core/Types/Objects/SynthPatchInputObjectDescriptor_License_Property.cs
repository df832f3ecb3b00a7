/*
 * Exposes SynthPatchInput.License, a License enum from the Songs namespace, as a settable type-map
 * property. SetValue stores the enum value it receives after only a target-type check and a cast.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_License_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_License_Property(IZTypeMap typeMap) : base(typeMap, "License", "license", typeof(Veldetro.Core.Songs.License), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.License;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // Null maps to License.Unknown, so clearing the value through the descriptor stores
         // Unknown instead of failing. A boxed value of another type throws InvalidCastException
         // at the cast.
         object _typedVal = val ?? Veldetro.Core.Songs.License.Unknown;

         _obj.License = (Veldetro.Core.Songs.License)_typedVal;
      }
   }
}
