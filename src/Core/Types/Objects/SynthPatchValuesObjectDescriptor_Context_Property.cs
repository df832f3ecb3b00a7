/*
 * Exposes SynthPatchValues.Context, typed IZContext, as a property flagged input-ignored,
 * output-ignored, settable and inherited. It mirrors the SynthPatchInput Context descriptor but
 * casts to a different target type.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchValuesObjectDescriptor_Context_Property : ZPropertyDescriptor
   {
      public SynthPatchValuesObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");

         return _obj.Context;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchValues _obj = o as Veldetro.Core.Synths.SynthPatchValues ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchValues");
         // The new context passes through ZTypeDescriptor.RequireReference under the name
         // "Context" before assignment. A target that is not a SynthPatchValues throws first, so
         // val is never examined in that case.
         IZContext _typedVal = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");

         _obj.Context = (IZContext)_typedVal;
      }
   }
}
