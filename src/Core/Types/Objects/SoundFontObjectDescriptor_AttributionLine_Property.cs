/*
 * Gets and sets the AttributionLine string of a SoundFont. Its last base argument is true, and its
 * setter accepts any value without RequireReference.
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
	
	public class SoundFontObjectDescriptor_AttributionLine_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_AttributionLine_Property(IZTypeMap typeMap) : base(typeMap,"AttributionLine","attributionLine", typeof(string), null,  new HashSet<string>(), null, true ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).AttributionLine;
		}
		
		/// <summary>
		/// With `as string`, null clears the line. A non-string value such as a boxed number also
		/// stores null rather than throwing.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).AttributionLine = val as string;
		}
		
		 
	}
}
