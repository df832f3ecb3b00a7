/*
 * Exposes SynthPatchValues.SchemaVersion, an int, as a settable property. Unlike the other
 * descriptors here, its base-constructor default is not null but the boxed 0, which matches the
 * setter's fallback.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_SchemaVersion_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_SchemaVersion_Property(IZTypeMap typeMap) : base(typeMap, "SchemaVersion", "schemaVersion", typeof(int), (object)0, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.SchemaVersion;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");
         // Null is stored as 0, and a boxed int such as 3 is stored as 3. A boxed long 3L or the
         // string "3" makes the unboxing cast throw InvalidCastException.
         object _typedVal = val ?? 0;

         _obj.SchemaVersion = (int)_typedVal;
      }
   }
}
