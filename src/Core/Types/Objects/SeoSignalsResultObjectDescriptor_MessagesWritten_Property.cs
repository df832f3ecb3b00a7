/*
 * Maps the MessagesWritten int counter of SeoSignalsResult for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_MessagesWritten_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes 0 as the fifth base argument, where the reference-typed properties pass null.
	/// </summary>
	public SeoSignalsResultObjectDescriptor_MessagesWritten_Property(IZTypeMap typeMap) : base(typeMap, "MessagesWritten", "messagesWritten", typeof(int), 0, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		return obj.MessagesWritten;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// A null value becomes 0 and a boxed int such as 3 is stored as 3. A boxed long or a
		// string throws InvalidCastException, because unboxing needs the exact type.
		obj.MessagesWritten = (int) (val ?? 0);
	}
}
}
