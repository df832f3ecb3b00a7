/*
 * Maps the Url string of SeoMessageInput for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Url_Property : ZPropertyDescriptor {
	/// <summary>
	/// The final base argument is true, as for the other as-cast setters Category, Summary and
	/// Date.
	/// </summary>
	public SeoMessageInputObjectDescriptor_Url_Property(IZTypeMap typeMap) : base(typeMap, "Url", "url", typeof(string), null, new HashSet<string>(), null, true) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.Url;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		// The text is stored as given, with no format check; null or a non-string value sets Url
		// to null.
		obj.Url = val as string;
	}
}
}
