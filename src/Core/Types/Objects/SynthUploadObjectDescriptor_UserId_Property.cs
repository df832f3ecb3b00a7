/*
 * Exposes SynthUpload.UserId as a string property that is settable but flagged output-ignored, the
 * same flags as the User descriptor beside it.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_UserId_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsOutputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.UserId;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The id passes through ZTypeDescriptor.RequireReference under "UserId" before
         // assignment. A target that is not a SynthUpload throws before val is examined, and a
         // null target throws from the GetType call in the message.
         string _typedVal = ZTypeDescriptor.RequireReference<string>(val, "UserId");

         _obj.UserId = (string)_typedVal;
      }
   }
}
