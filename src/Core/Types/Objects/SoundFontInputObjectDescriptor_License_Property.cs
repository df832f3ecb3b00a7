/*
 * Gets and sets the License enum of a SoundFontInput for the type map.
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
	
	public class SoundFontInputObjectDescriptor_License_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_License_Property(IZTypeMap typeMap) : base(typeMap,"License","license", typeof(License), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).License;
		}
		
		/// <summary>
		/// A null value becomes License.Unknown. Any other value is unboxed to License, so a value
		/// of an unrelated type such as a string throws InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).License = (License)(val??License.Unknown);
		}
		
		 
	}
}
