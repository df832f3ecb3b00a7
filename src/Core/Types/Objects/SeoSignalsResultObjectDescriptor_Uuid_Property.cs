/*
 * Describes the Uuid string of SeoSignalsResult as inherited and ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
	public SeoSignalsResultObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}
	public override object GetValue(object o) {
		// Only reading is overridden and IsSettable is not set; a wrong object type throws
		// NullReferenceException.
		var obj  = o as Veldetro.Core.Analytics.SeoSignalsResult ?? throw new NullReferenceException($"{o.GetType()} is not a SeoSignalsResult");
		return obj.Uuid;
	}
}
}
