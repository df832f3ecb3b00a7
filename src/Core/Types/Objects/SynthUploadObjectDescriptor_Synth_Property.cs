/*
 * Exposes SynthUpload.Synth, an InstrumentSynthesizer, as a settable property.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthUploadObjectDescriptor_Synth_Property : ZPropertyDescriptor
   {
      /// <summary>
      /// Unlike the other property descriptors here, this one passes a non-empty set to the base
      /// constructor, holding a null entry and the string "Me". How that set is used is decided
      /// inside ZPropertyDescriptor.
      /// </summary>
      public SynthUploadObjectDescriptor_Synth_Property(IZTypeMap typeMap) : base(typeMap, "Synth", "synth", typeof(Veldetro.Core.Synths.InstrumentSynthesizer), (object)null, new HashSet<string> { (string)null, "Me" }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");

         return _obj.Synth;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthUpload _obj = o as Veldetro.Core.Synths.SynthUpload ?? throw new NullReferenceException($"{o.GetType()} is not a SynthUpload");
         // The synthesizer passes through ZTypeDescriptor.RequireReference under "Synth" before it
         // is assigned. This setter leaves SynthId unchanged.
         Veldetro.Core.Synths.InstrumentSynthesizer _typedVal = ZTypeDescriptor.RequireReference<Veldetro.Core.Synths.InstrumentSynthesizer>(val, "Synth");

         _obj.Synth = (Veldetro.Core.Synths.InstrumentSynthesizer)_typedVal;
      }
   }
}
