/*
 * Gets and sets the SynthVisibility enum of a SoundFont for the type map.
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
	using Veldetro.Core.Users;
	
	public class SoundFontObjectDescriptor_Visibility_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_Visibility_Property(IZTypeMap typeMap) : base(typeMap,"Visibility","visibility", typeof(SynthVisibility), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// Returns the enum value boxed as object.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).Visibility;
		}
		
		/// <summary>
		/// A null value falls back to SynthVisibility.Private. Otherwise the value is unboxed to
		/// SynthVisibility, so a string such as "Private" throws InvalidCastException instead of
		/// being parsed.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).Visibility = (SynthVisibility)(val??SynthVisibility.Private);
		}
		
		 
	}
}
