/*
 * Maps SynthPatchInput.InstrumentCategory, an InstrumentCategory enum from the Songs namespace,
 * into the type map as a settable property named "InstrumentCategory" and "instrumentCategory".
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) : base(typeMap, "InstrumentCategory", "instrumentCategory", typeof(Veldetro.Core.Songs.InstrumentCategory), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.InstrumentCategory;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // Null becomes InstrumentCategory.Piano, whereas the EngineKind and License setters fall
         // back to Unknown; the default passed to the base constructor is still null. A boxed
         // value of another enum type makes the unboxing cast below throw InvalidCastException.
         object _typedVal = val ?? Veldetro.Core.Songs.InstrumentCategory.Piano;

         _obj.InstrumentCategory = (Veldetro.Core.Songs.InstrumentCategory)_typedVal;
      }
   }
}
