/*
 * Exposes SynthUpload.AssetId as a settable string property. Unlike the companion Asset
 * descriptor, it is not flagged output-ignored.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_AssetId_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_AssetId_Property(IZTypeMap typeMap) : base(typeMap, "AssetId", "assetId", typeof(string), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.AssetId;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The id is passed through ZTypeDescriptor.RequireReference under "AssetId" before it is
         // stored, instead of through the as-cast that the SourceFileId setter uses.
         string _typedVal = ZTypeDescriptor.RequireReference<string>(val, "AssetId");

         _obj.AssetId = (string)_typedVal;
      }
   }
}
