/*
 * Exposes the Context member of a SoundFontInput, typed IZContext, to the type map. The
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
	using Veldetro.Core.Songs;
	using Veldetro.Core.Synths;
	
	public class SoundFontInputObjectDescriptor_Context_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap,"Context","context", typeof(IZContext), null,  new HashSet<string>(), null, false ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsSettable = true;
		IsInherited = true;
		}
		
		/// <summary>
		/// An object that is not a SoundFontInput throws NullReferenceException naming its runtime
		/// type. A null object throws from o.GetType() itself.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Context;
		}
		
		/// <summary>
		/// The target cast is evaluated before ZTypeDescriptor.RequireReference&lt;IZContext&gt;
		/// runs, so a wrong object fails first.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
		}
		 
	}
}
