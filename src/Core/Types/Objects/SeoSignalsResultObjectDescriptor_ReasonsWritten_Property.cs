/*
 * Maps the ReasonsWritten int counter of SeoSignalsResult for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_ReasonsWritten_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes 0 as the fifth base argument, as MessagesWritten and OutreachWritten do.
	/// </summary>
	public SeoSignalsResultObjectDescriptor_ReasonsWritten_Property(IZTypeMap typeMap) : base(typeMap, "ReasonsWritten", "reasonsWritten", typeof(int), 0, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		return obj.ReasonsWritten;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// The null-coalescing step turns null into 0 before the cast. A boxed int such as 12 is
		// stored as 12, while any other boxed type throws InvalidCastException.
		obj.ReasonsWritten = (int) (val ?? 0);
	}
}
}
