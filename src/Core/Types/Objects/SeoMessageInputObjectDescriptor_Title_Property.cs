/*
 * Maps the Title string of SeoMessageInput for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Title_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes false as the final base argument, the same as MessageId, whose setter also uses
	/// RequireReference.
	/// </summary>
	public SeoMessageInputObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.Title;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		// Title is set through RequireReference with the name "Title", where Category and Summary
		// use a plain as-cast that yields null for a non-string.
		obj.Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
	}
}
}
