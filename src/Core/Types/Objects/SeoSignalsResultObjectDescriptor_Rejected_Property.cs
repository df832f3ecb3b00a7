/*
 * Maps the Rejected list of strings on SeoSignalsResult for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_Rejected_Property : ZPropertyDescriptor {
	public SeoSignalsResultObjectDescriptor_Rejected_Property(IZTypeMap typeMap) : base(typeMap, "Rejected", "rejected", typeof(List<string>), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// Returns the stored List itself, so changes a caller makes to it show up on the result
		// object.
		return obj.Rejected;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// Writes go through RequireReference with the name Rejected, the same path NewReasons
		// uses.
		obj.Rejected = ZTypeDescriptor.RequireReference<List<string>>(val, "Rejected");
	}
}
}
