/*
 * Exposes SynthUpload.SynthId as a settable string property. SynthUploadObjectDescriptor lists it
 * first, next to the Synth descriptor.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_SynthId_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_SynthId_Property(IZTypeMap typeMap) : base(typeMap, "SynthId", "synthId", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.SynthId;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The value is passed through ZTypeDescriptor.RequireReference under "SynthId" before
         // assignment. This descriptor writes only SynthId, and the Synth object is written
         // through its own descriptor.
         string _typedVal = ZTypeDescriptor.RequireReference<string>(val, "SynthId");

         _obj.SynthId = (string)_typedVal;
      }
   }
}
