/*
 * Gets and sets the Name string of a SoundFont for the type map. Only IsSettable is switched on.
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
	
	public class SoundFontObjectDescriptor_Name_Property : ZPropertyDescriptor {
		 
		public SoundFontObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap,"Name","name", typeof(string), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		/// <summary>
		/// An object that is not a SoundFont throws NullReferenceException with its runtime type in
		/// the message.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).Name;
		}
		
		/// <summary>
		/// The target cast runs before ZTypeDescriptor.RequireReference&lt;string&gt;, labelled
		/// "Name", receives the value.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFont ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFont")).Name = ZTypeDescriptor.RequireReference<string>(val, "Name");
		}
		
		 
	}
}
