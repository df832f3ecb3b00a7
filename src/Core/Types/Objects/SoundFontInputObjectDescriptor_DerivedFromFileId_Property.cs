/*
 * Gets and sets the DerivedFromFileId string of a SoundFontInput. Its last base argument is true,
 * as for Id, and its setter does not go through RequireReference.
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
	
	public class SoundFontInputObjectDescriptor_DerivedFromFileId_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_DerivedFromFileId_Property(IZTypeMap typeMap) : base(typeMap,"DerivedFromFileId","derivedFromFileId", typeof(string), null,  new HashSet<string>(), null, true ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).DerivedFromFileId;
		}
		
		/// <summary>
		/// Because of the `as string` cast, null clears the member. A non-string value such as a
		/// boxed int also stores null instead of throwing.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).DerivedFromFileId = val as string;
		}
		
		 
	}
}
