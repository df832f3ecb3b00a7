/*
 * Maps the Email string of SignUpArgs for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SignUpArgsObjectDescriptor_Email_Property : ZPropertyDescriptor {
	/// <summary>
	/// Like Username and Password, it passes false as the final base argument.
	/// </summary>
	public SignUpArgsObjectDescriptor_Email_Property(IZTypeMap typeMap) : base(typeMap, "Email", "email", typeof(string), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		return obj.Email;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		// Stores the value through RequireReference with the name Email; this setter does no
		// format check.
		obj.Email = ZTypeDescriptor.RequireReference<string>(val, "Email");
	}
}
}
