/*
 * Gets and sets the User of a SoundFont as a TuneUser object, alongside the separate UserId string
 * property.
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
	
	public class SoundFontObjectDescriptor_User_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap,"User","user", typeof(TuneUser), null,  new HashSet<string>(), null, true ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).User;
		}
		
		/// <summary>
		/// With `as TuneUser`, null or an object of another type stores null rather than throwing.
		/// UserId is not updated here, so the two can disagree after a set.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).User = val as TuneUser;
		}
		
		 
	}
}
