/*
 * Maps the Username string of SignUpArgs for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SignUpArgsObjectDescriptor_Username_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes false as the final base argument, matching Email and Password.
	/// </summary>
	public SignUpArgsObjectDescriptor_Username_Property(IZTypeMap typeMap) : base(typeMap, "Username", "username", typeof(string), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		// A non-SignUpArgs argument throws NullReferenceException naming its type, and a null o
		// throws from o.GetType().
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		return obj.Username;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		// Sets the value through RequireReference with the name Username; no trimming or format
		// check happens here.
		obj.Username = ZTypeDescriptor.RequireReference<string>(val, "Username");
	}
}
}
