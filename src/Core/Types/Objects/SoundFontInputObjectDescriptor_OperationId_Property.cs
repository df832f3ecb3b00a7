/*
 * Gets and sets the OperationId string of a SoundFontInput. Unlike Id and DerivedFromFileId, its
 * last base argument is false and its setter goes through RequireReference.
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
	
	public class SoundFontInputObjectDescriptor_OperationId_Property : ZPropertyDescriptor {
		 
		public SoundFontInputObjectDescriptor_OperationId_Property(IZTypeMap typeMap) : base(typeMap,"OperationId","operationId", typeof(string), null,  new HashSet<string>(), null, false ) {
		IsSettable = true;
		}
		
		public override object GetValue(object o) {
			return (o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).OperationId;
		}
		
		/// <summary>
		/// The value passes through ZTypeDescriptor.RequireReference&lt;string&gt; labelled
		/// "OperationId" before assignment. Because the target cast runs first, a
		/// non-SoundFontInput object throws before the value is examined.
		/// </summary>
		public override void SetValue(object o, object val) {
			(o as global::Veldetro.Core.Synths.SoundFontInput ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontInput")).OperationId = ZTypeDescriptor.RequireReference<string>(val, "OperationId");
		}
		
		 
	}
}
