/*
 * Maps the Category string of SeoMessageInput for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Category_Property : ZPropertyDescriptor {
	/// <summary>
	/// The final base argument is true here, as for Date, Summary and Url, whose setters accept
	/// null; Title and MessageId pass false.
	/// </summary>
	public SeoMessageInputObjectDescriptor_Category_Property(IZTypeMap typeMap) : base(typeMap, "Category", "category", typeof(string), null, new HashSet<string>(), null, true) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.Category;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		// A null or non-string value sets Category to null rather than throwing.
		obj.Category = val as string;
	}
}
}
