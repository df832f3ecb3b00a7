/*
 * Maps the NewReasons list of strings on SeoSignalsResult for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_NewReasons_Property : ZPropertyDescriptor {
	public SeoSignalsResultObjectDescriptor_NewReasons_Property(IZTypeMap typeMap) : base(typeMap, "NewReasons", "newReasons", typeof(List<string>), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// Returns the stored List itself, so a caller that adds to it changes the result object.
		return obj.NewReasons;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		// Writes go through RequireReference with the name NewReasons, like the other list
		// property, Rejected.
		obj.NewReasons = ZTypeDescriptor.RequireReference<List<string>>(val, "NewReasons");
	}
}
}
