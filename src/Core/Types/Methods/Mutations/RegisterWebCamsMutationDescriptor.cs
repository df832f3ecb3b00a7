/*
 * Maps RegisterWebCams onto WebCamMutation under the VirtualUser policy. The constructor declares
 * an Installation and a list of WebCamRegistration, returning a list of UserWebCam, and Invoke
 * hands the two positional arguments to the target method.
 */
namespace Veldetro.Core.Types.Methods.Mutations
{
  using global::System;
  using global::System.Collections.Generic;
  using global::IZ.Core.Api;
  using global::IZ.Core.Contexts;
  using global::IZ.Core.Auth;
  using global::IZ.Core.Data.Attributes;
  using global::IZ.Core.Api.Types;
  public class RegisterWebCamsMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Parameter order here (install, then webCams) fixes the args indexes 0 and 1 used by Invoke.
    /// </summary>
    public RegisterWebCamsMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RegisterWebCams", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"install", typeof(global::IZ.Core.Auth.Installation), null, false, false, false), new ZParameterDescriptor(typeMap, @"webCams", typeof(List<global::Veldetro.Core.Users.WebCams.WebCamRegistration>), null, false, false, true)}, typeof(List<global::Veldetro.Core.Users.WebCams.UserWebCam>), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Both values pass through RequireReference with their names. A target of any other type
      // throws NullReferenceException whose message includes the actual runtime type.
      return (o as global::Veldetro.Core.Users.WebCams.WebCamMutation ?? throw new NullReferenceException(string.Format("{0} is not a WebCamMutation", o.GetType()))).RegisterWebCams(ZTypeDescriptor.RequireReference<global::IZ.Core.Auth.Installation>(args[0], "install"), ZTypeDescriptor.RequireReference<global::System.Collections.Generic.List<global::Veldetro.Core.Users.WebCams.WebCamRegistration>>(args[1], "webCams"));
    }
  }
}
