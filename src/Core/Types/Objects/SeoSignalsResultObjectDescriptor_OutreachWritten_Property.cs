/*
 * Maps the OutreachWritten int counter of SeoSignalsResult for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_OutreachWritten_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes 0 as the fifth base argument, like the other two counters, where reference-typed
	/// properties pass null.
	/// </summary>
	public SeoSignalsResultObjectDescriptor_OutreachWritten_Property(IZTypeMap typeMap) : base(typeMap, "OutreachWritten", "outreachWritten", typeof(int), 0, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		return obj.OutreachWritten;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// A null value stores 0 and a boxed int such as 7 stores 7. A boxed short, long or string
		// throws InvalidCastException, because unboxing needs an exact int.
		obj.OutreachWritten = (int) (val ?? 0);
	}
}
}
