/*
 * Exposes SynthPatchInput.SourceFileId as a settable string property. The base constructor's last
 * argument is true here, as it is for the other descriptors whose setters let null through
 * (Dx7NameBytes and DeletedAt).
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_SourceFileId_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_SourceFileId_Property(IZTypeMap typeMap) : base(typeMap, "SourceFileId", "sourceFileId", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, true)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.SourceFileId;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // The as-cast turns null, and any value that is not a string (for example a boxed int
         // 42), into null, which is then stored without error.
         string _typedVal = val as string;

         _obj.SourceFileId = (string)_typedVal;
      }
   }
}
