/*
 * Builds the type-map description of the SignUpArgs type from IZ.Core.Auth.Args under the name
 * "SignUpArgs", with "SignUpArgsInput" as its second name. It loads the property descriptors with
 * the same typeMap.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects {
public class SignUpArgsObjectDescriptor : ZObjectDescriptor {
	/// <summary>
	/// Loads eight descriptors in this order: Email, Username and Password, then Uuid,
	/// EventProperties, EventTags, Log and Context.
	/// </summary>
	public SignUpArgsObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SignUpArgs", "SignUpArgsInput", typeof(IZ.Core.Auth.Args.SignUpArgs), false, false, 0) {
		LoadProperty(new SignUpArgsObjectDescriptor_Email_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_Username_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_Password_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new SignUpArgsObjectDescriptor_Context_Property(typeMap));
	}
}
}
