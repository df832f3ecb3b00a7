/*
 * Exposes SynthUpload.User, a TuneUser from the Users namespace, as a property flagged settable
 * and output-ignored, the same flags as UserId.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_User_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsOutputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         // GetValue does not consult the output-ignored flag and returns User whenever the target
         // is a SynthUpload.
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.User;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The user object passes through ZTypeDescriptor.RequireReference under "User" and
         // replaces the upload's User. UserId is written through its own descriptor, not here.
         Veldetro.Core.Users.TuneUser _typedVal = ZTypeDescriptor.RequireReference<Veldetro.Core.Users.TuneUser>(val, "User");

         _obj.User = (Veldetro.Core.Users.TuneUser)_typedVal;
      }
   }
}
