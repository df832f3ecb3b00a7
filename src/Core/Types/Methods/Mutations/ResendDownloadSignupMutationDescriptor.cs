/*
 * Routes ResendDownloadSignup to AuthMutation. It takes a DownloadSignupRequest and returns a
 * DownloadSignupResult under ZPolicy.None.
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
  public class ResendDownloadSignupMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// This has the same single request parameter and result type as RequestDownloadSignup, so the
    /// same input object can be sent to either operation.
    /// </summary>
    public ResendDownloadSignupMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"ResendDownloadSignup", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"request", typeof(global::Veldetro.Core.Auth.DownloadSignupRequest), null, false, false, false)}, typeof(global::Veldetro.Core.Auth.DownloadSignupResult), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.None), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The request goes through RequireReference by name. A wrong target type ends in a
      // NullReferenceException naming that type.
      return (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).ResendDownloadSignup(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Auth.DownloadSignupRequest>(args[0], "request"));
    }
  }
}
