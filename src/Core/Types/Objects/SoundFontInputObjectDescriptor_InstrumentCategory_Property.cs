/*
 * Gets and sets the InstrumentCategory enum of a SoundFontInput for the type map.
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
	
	public class SoundFontInputObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) : base(typeMap,"InstrumentCategory","instrumentCategory", typeof(InstrumentCategory), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// Returns the enum value boxed as object.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).InstrumentCategory;
		}
		
		/// <summary>
		/// A null value falls back to InstrumentCategory.Piano. Otherwise the boxed value is
		/// unboxed to the enum, so a string such as "Piano" throws InvalidCastException instead of
		/// being parsed.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).InstrumentCategory = (InstrumentCategory)(val??InstrumentCategory.Piano);
		}
		
		 
	}
}
