/*
 * Gets and sets the Name string of a SoundFontExtractPreset for the type map. Only IsSettable is
 * switched on, so it is neither inherited nor ignored for input or output.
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
	
	public class SoundFontExtractPresetObjectDescriptor_Name_Property : ZPropertyDescriptor {
		 
		public SoundFontExtractPresetObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap,"Name","name", typeof(string), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Name;
		}
		
		/// <summary>
		/// The target cast runs first, so a wrong object throws NullReferenceException before the
		/// value reaches ZTypeDescriptor.RequireReference&lt;string&gt;, which is labelled "Name".
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Name = ZTypeDescriptor.RequireReference<string>(val, "Name");
		}
		
		 
	}
}
