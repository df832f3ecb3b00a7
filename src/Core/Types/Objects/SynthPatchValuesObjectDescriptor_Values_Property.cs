/*
 * Exposes SynthPatchValues.Values, a List<int>, as a settable property. It shares its type with
 * Dx7NameBytes, but it passes false as the base constructor's last argument and converts its value
 * differently.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_Values_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_Values_Property(IZTypeMap typeMap) : base(typeMap, "Values", "values", typeof(List<int>), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.Values;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");
         // The list goes through ZTypeDescriptor.RequireReference under "Values" instead of an
         // as-cast. What happens to a null or mistyped val is decided by that helper, whereas
         // Dx7NameBytes stores null in either case.
         List<int> _typedVal = ZTypeDescriptor.RequireReference<List<int>>(val, "Values");

         _obj.Values = (List<int>)_typedVal;
      }
   }
}
