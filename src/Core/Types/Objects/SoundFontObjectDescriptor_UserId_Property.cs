/*
 * Gets and sets the UserId string of a SoundFont, passing true as the last base argument.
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
	
	public class SoundFontObjectDescriptor_UserId_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap,"UserId","userId", typeof(string), null,  new HashSet<string>(), null, true ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).UserId;
		}
		
		/// <summary>
		/// With `as string`, null or any non-string value stores null. This setter does not touch
		/// the separate User property.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).UserId = val as string;
		}
		
		 
	}
}
