/*
 * Reads and writes SynthPatchInput.EngineKind, a SynthEngineKind enum, through the type map's
 * property descriptor; the constructor switches on only IsSettable.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_EngineKind_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_EngineKind_Property(IZTypeMap typeMap) : base(typeMap, "EngineKind", "engineKind", typeof(Veldetro.Core.Synths.SynthEngineKind), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsSettable = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.EngineKind;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         // A null val falls back to SynthEngineKind.Unknown, although the constructor registers
         // null as the default. Any non-null value must unbox to SynthEngineKind, or the cast
         // below throws InvalidCastException.
         object _typedVal = val ?? Veldetro.Core.Synths.SynthEngineKind.Unknown;

         _obj.EngineKind = (Veldetro.Core.Synths.SynthEngineKind)_typedVal;
      }
   }
}
