/*
 * Gets and sets the integer Zones of a SoundFontExtractPreset. The base constructor is given 0
 * where the reference-typed properties pass null.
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
	
	public class SoundFontExtractPresetObjectDescriptor_Zones_Property : ZPropertyDescriptor {
		 
		public SoundFontExtractPresetObjectDescriptor_Zones_Property(IZTypeMap typeMap) : base(typeMap,"Zones","zones", typeof(int), 0,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// Returns the int boxed as object.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Zones;
		}
		
		/// <summary>
		/// A null value becomes 0 through default(int). Otherwise the value must be a boxed int:
		/// boxed 3 sets 3, while a boxed long 3L or a string throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Zones = (int)(val??default(int));
		}
		
		 
	}
}
