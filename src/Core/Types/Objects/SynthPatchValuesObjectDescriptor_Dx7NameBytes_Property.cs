/*
 * Exposes SynthPatchValues.Dx7NameBytes, a List<int>, as a settable property. The base
 * constructor's last argument is true here, like SourceFileId and DeletedAt.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_Dx7NameBytes_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_Dx7NameBytes_Property(IZTypeMap typeMap) : base(typeMap, "Dx7NameBytes", "dx7NameBytes", typeof(List<int>), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, true)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.Dx7NameBytes;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");
         // The as-cast keeps only a List<int>. Null, or another collection type such as an int[]
         // or a List<byte>, becomes null and is stored without error, whereas the Values setter
         // uses RequireReference.
         List<int> _typedVal = val as List<int>;

         _obj.Dx7NameBytes = _typedVal;
      }
   }
}
