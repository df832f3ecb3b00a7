/*
 * Exposes the Context member of SynthPatchInput to the type map as a property descriptor named
 * "Context" and "context" of type IZContext. The constructor flags it as ignored for input and
 * output, settable and inherited, and GetValue and SetValue below read and write the member on a
 * SynthPatchInput target.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
   public class SynthPatchInputObjectDescriptor_Context_Property : ZPropertyDescriptor
   {
      public SynthPatchInputObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), (object)null, new HashSet<string> {  }, (IApiAuthorize)null, false)
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue(object o)
      {
         // If o is null, o.GetType() inside the throw expression raises a bare
         // NullReferenceException before the custom message is built.
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");

         return _obj.Context;
      }

      public override void SetValue(object o, object val)
      {
         Veldetro.Core.Synths.SynthPatchInput _obj = o as Veldetro.Core.Synths.SynthPatchInput ?? throw new NullReferenceException($"{o.GetType()} is not a SynthPatchInput");
         IZContext _typedVal = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");

         _obj.Context = (IZContext)_typedVal;
      }
   }
}
