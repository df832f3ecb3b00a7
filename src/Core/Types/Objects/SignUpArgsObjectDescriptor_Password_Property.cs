/*
 * Maps the Password string of SignUpArgs for reading and writing.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects {
public class SignUpArgsObjectDescriptor_Password_Property : ZPropertyDescriptor {
	/// <summary>
	/// Passes false as the final base argument, matching Email and Username.
	/// </summary>
	public SignUpArgsObjectDescriptor_Password_Property(IZTypeMap typeMap) : base(typeMap, "Password", "password", typeof(string), null, new HashSet<string>(), null, false) {
		IsSettable = true;
	}
	public override object GetValue(object o) {
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		// Returns the stored text as is; nothing in this getter masks or hashes it.
		return obj.Password;
	}
	public override void SetValue(object o, object val) {
		var obj  = o as IZ.Core.Auth.Args.SignUpArgs ?? throw new NullReferenceException($"{o.GetType()} is not a SignUpArgs");
		// Sets the value through RequireReference with the name Password, the same path as Email
		// and Username.
		obj.Password = ZTypeDescriptor.RequireReference<string>(val, "Password");
	}
}
}
