/*
 * Exposes SynthUpload.DeletedAt, a nullable DateTime, as a settable property. The base
 * constructor's last argument is true, as it is for the other setters that accept null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap) : base(typeMap, "DeletedAt", "deletedAt", typeof(DateTime?), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, true)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.DeletedAt;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The as-cast yields the date for a boxed DateTime and null for null or any other type.
         // For example, a date string sets DeletedAt to null.
         DateTime? _typedVal = val as DateTime?;

         _obj.DeletedAt = (DateTime?)_typedVal;
      }
   }
}
