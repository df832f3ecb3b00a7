/*
 * Maps the MessageId string of SeoMessageInput for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SeoMessageInputObjectDescriptor_MessageId_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes false as the last base argument, like Title, and unlike the Category, Summary, Url
	/// and Date fields, whose setters use an as-cast.
	/// </summary>
	public SeoMessageInputObjectDescriptor_MessageId_Property(IZTypeMap typeMap) : base(typeMap, "MessageId", "messageId", typeof(string), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		return obj.MessageId;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as Veldetro.Core.Analytics.SeoMessageInput ?? throw new NullReferenceException($"{o.GetType()} is not a SeoMessageInput");
		// Unlike Category, the value goes through RequireReference with the name MessageId,
		// instead of an as-cast that would store null for a non-string.
		obj.MessageId = ZTypeDescriptor.RequireReference<string>(val, "MessageId");
	}
}
}
