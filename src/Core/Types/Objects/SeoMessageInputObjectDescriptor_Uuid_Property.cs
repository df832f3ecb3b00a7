/*
 * Describes the Uuid string of SeoMessageInput as inherited and ignored on input and output.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_Uuid_Property : ZPropertyDescriptor {
	public SeoMessageInputObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false) {
		IsInputIgnored = true;
		IsOutputIgnored = true;
		IsInherited = true;
	}
	/// <summary>
	/// Only reading is overridden and IsSettable is not set; a wrong object type throws
	/// NullReferenceException.
	/// </summary>
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.Uuid;
	}
}
}
