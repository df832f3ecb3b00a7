/*
 * Exposes SynthUpload.Asset, a SynthAsset object, as a property that is settable but flagged
 * output-ignored, while its AssetId counterpart carries no such flag.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_Asset_Property : ZPropertyDescriptor
   {
      public SynthUploadObjectDescriptor_Asset_Property(IZTypeMap typeMap) : base(typeMap, "Asset", "asset", typeof(Veldetro.Core.Synths.SynthAsset), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsOutputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.Asset;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The asset passes through ZTypeDescriptor.RequireReference under "Asset". Val is
         // examined only after the target has been confirmed as a SynthUpload, and the result
         // replaces the upload's Asset reference.
         Veldetro.Core.Synths.SynthAsset _typedVal = ZTypeDescriptor.RequireReference<Veldetro.Core.Synths.SynthAsset>(val, "Asset");

         _obj.Asset = (Veldetro.Core.Synths.SynthAsset)_typedVal;
      }
   }
}
