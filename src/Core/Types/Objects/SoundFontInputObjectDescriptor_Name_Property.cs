/*
 * Gets and sets the Name string of a SoundFontInput for the type map. Only IsSettable is switched
 * on.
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
	
	public class SoundFontInputObjectDescriptor_Name_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap,"Name","name", typeof(string), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Name;
		}
		
		/// <summary>
		/// The target cast runs first, then the value is passed to
		/// ZTypeDescriptor.RequireReference&lt;string&gt; with the label "Name" and the result is
		/// assigned.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Name = ZTypeDescriptor.RequireReference<string>(val, "Name");
		}
		
		 
	}
}
