/*
 * Exposes SynthUpload.CreatedAt, a non-nullable DateTime, as a settable property whose registered
 * default is null.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.CreatedAt;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // Null becomes default(DateTime), the same as DateTime.MinValue, so clearing the value
         // writes that minimum instead of throwing. A val that is not a DateTime, such as a
         // string, makes the unboxing cast throw InvalidCastException.
         object _typedVal = val ?? default(DateTime);

         _obj.CreatedAt = (DateTime)_typedVal;
      }
   }
}
