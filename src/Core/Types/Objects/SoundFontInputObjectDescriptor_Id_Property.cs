/*
 * Gets and sets the Id string of a SoundFontInput for the type map, passing true as the last base
 * argument.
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
	
	public class SoundFontInputObjectDescriptor_Id_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap,"Id","id", typeof(string), null,  new HashSet<string>(), null, true ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Id;
		}
		
		/// <summary>
		/// With `as string`, null or any non-string value stores null. Only a wrong target object
		/// throws, as NullReferenceException naming its type.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Id = val as string;
		}
		
		 
	}
}
