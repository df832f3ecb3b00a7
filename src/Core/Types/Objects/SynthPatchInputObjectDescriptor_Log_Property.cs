/*
 * Read-only descriptor for SynthPatchInput.Log, typed IZLogger and flagged input-ignored,
 * output-ignored and inherited. Unlike the Context descriptor with the same flags, it leaves
 * IsSettable off and overrides no SetValue.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_Log_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // GetValue checks only the target type and returns what the Log getter yields, null
         // included.
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.Log;
      }
   }
}
