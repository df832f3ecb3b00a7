/*
 * Gets and sets the SynthVisibility enum of a SoundFontInput for the type map.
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
	
	public class SoundFontInputObjectDescriptor_Visibility_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Visibility_Property(IZTypeMap typeMap) : base(typeMap,"Visibility","visibility", typeof(SynthVisibility), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// Returns the enum value boxed as object.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Visibility;
		}
		
		/// <summary>
		/// A null value falls back to SynthVisibility.Private. Otherwise the value is unboxed to
		/// SynthVisibility, so a string such as "Private" throws InvalidCastException rather than
		/// being parsed.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Visibility = (SynthVisibility)(val??SynthVisibility.Private);
		}
		
		 
	}
}
