/*
 * Exposes the IZLogger held in Log by a SoundFontInput. It is flagged as inherited and as ignored
 * for input and output.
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
	
	public class SoundFontInputObjectDescriptor_Log_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap,"Log","log", typeof(IZLogger), null,  new HashSet<string>(), null, false ) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
		}
		
		/// <summary>
		/// This is read-only here, with no SetValue override. A non-SoundFontInput object throws
		/// NullReferenceException naming its type.
		/// </summary>
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).Log;
		}
		 
	}
}
