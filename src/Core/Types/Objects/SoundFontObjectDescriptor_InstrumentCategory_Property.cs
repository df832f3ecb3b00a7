/*
 * Gets and sets the InstrumentCategory enum of a SoundFont for the type map.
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
	
	public class SoundFontObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) : base(typeMap,"InstrumentCategory","instrumentCategory", typeof(InstrumentCategory), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// Returns the enum value boxed as object. A non-SoundFont object throws
		/// NullReferenceException naming its type.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).InstrumentCategory;
		}
		
		/// <summary>
		/// A null value falls back to InstrumentCategory.Piano. Otherwise the value is unboxed to
		/// the enum, so passing the string "Piano" throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).InstrumentCategory = (InstrumentCategory)(val??InstrumentCategory.Piano);
		}
		
		 
	}
}
