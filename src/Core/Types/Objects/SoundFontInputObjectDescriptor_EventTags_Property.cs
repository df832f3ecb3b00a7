/*
 * Exposes the EventTags dictionary of a SoundFontInput to the type map. It is flagged as inherited
 * and as ignored for input and output.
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
	
	public class SoundFontInputObjectDescriptor_EventTags_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap,"EventTags","eventTags", typeof(Dictionary<string, object>), null,  new HashSet<string>(), null, false ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
		}
		
		/// <summary>
		/// No setter is defined here. A non-SoundFontInput object throws NullReferenceException
		/// with its runtime type in the message.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).EventTags;
		}
		 
	}
}
