/*
 * Gets and sets Zones on a SoundFontInput as a List of SoundFontZoneInput, unlike the integer
 * Zones of the extract preset.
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
	
	public class SoundFontInputObjectDescriptor_Zones_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Zones_Property(IZTypeMap typeMap) : base(typeMap,"Zones","zones", typeof(List<SoundFontZoneInput>), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			// Returns whatever list reference the SoundFontInput holds.
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Zones;
		}
		
		/// <summary>
		/// The value goes through
		/// ZTypeDescriptor.RequireReference&lt;List&lt;SoundFontZoneInput&gt;&gt; labelled "Zones",
		/// and its result is assigned. A wrong target object throws NullReferenceException before
		/// that call.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Zones = ZTypeDescriptor.RequireReference<List<SoundFontZoneInput>>(val, "Zones");
		}
		
		 
	}
}
