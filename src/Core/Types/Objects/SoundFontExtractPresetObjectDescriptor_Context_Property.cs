/*
 * Exposes the Context member of a SoundFontExtractPreset, typed IZContext, to the type map. The
 * constructor flags it as settable and inherited, and as ignored for input and output.
 */
using System;
namespace Veldetro.Core.Types.Objects {
	using System.Collections.Generic;
	using IZ.Core.Api;
	using IZ.Core.Api.Types;
	using IZ.Core.Data;
	using IZ.Core.Data.Attributes;
	using IZ.Core.Observability.Logging;
	using IZ.Core.Contexts;
	
	public class SoundFontExtractPresetObjectDescriptor_Context_Property : ZPropertyDescriptor {
		 
		public SoundFontExtractPresetObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap,"Context","context", typeof(IZContext), null,  new HashSet<string>(), null, false ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
		}
		
		/// <summary>
		/// An object that is not a SoundFontExtractPreset throws NullReferenceException, with its
		/// runtime type in the message. A null object throws from o.GetType() while that message is
		/// built.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Context;
		}
		
		/// <summary>
		/// The left side is evaluated first, so a wrong target throws before
		/// ZTypeDescriptor.RequireReference&lt;IZContext&gt; sees the value.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
		 
	}
}
