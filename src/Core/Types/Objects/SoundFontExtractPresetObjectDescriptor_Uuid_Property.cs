/*
 * Exposes the Uuid string of a SoundFontExtractPreset to the type map. It is flagged as inherited
 * and as ignored for input and output.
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
	
	public class SoundFontExtractPresetObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
		 
		public SoundFontExtractPresetObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap,"Uuid","uuid", typeof(string), null,  new HashSet<string>(), null, false ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
		}
		
		/// <summary>
		/// No setter is defined here and IsSettable stays unset. A non-preset object throws
		/// NullReferenceException naming its type.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontExtractPreset ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset")).Uuid;
		}
		 
	}
}
