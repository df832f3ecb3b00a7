/*
 * Maps the nullable DateTime Date of SeoMessageInput for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Date_Property : ZPropertyDescriptor {
	public SeoMessageInputObjectDescriptor_Date_Property(IZTypeMap typeMap) : base(typeMap, "Date", "date", typeof(DateTime?), null, new HashSet<string>(), null, true) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.Date;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		// The as-cast to DateTime? unboxes a boxed DateTime. Null, date text in a string, or any
		// other type quietly leaves Date as null, so text is not parsed here.
		obj.Date = val as DateTime?;
	}
}
}
