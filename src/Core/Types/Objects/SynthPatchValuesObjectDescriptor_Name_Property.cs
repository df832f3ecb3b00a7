/*
 * Exposes SynthPatchValues.Name as a settable string property. The base constructor's last
 * argument is false, unlike Dx7NameBytes, which is loaded beside it.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_Name_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.Name;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");
         // SourceFileId converts its value with an as-cast, but the name goes through
         // ZTypeDescriptor.RequireReference under "Name". What happens to a null or non-string val
         // is therefore decided by that helper, not by an as-cast.
         string _typedVal = ZTypeDescriptor.RequireReference<string>(val, "Name");

         _obj.Name = (string)_typedVal;
      }
   }
}
