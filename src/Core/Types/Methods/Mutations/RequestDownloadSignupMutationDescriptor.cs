/*
 * Routes RequestDownloadSignup to AuthMutation. It takes one DownloadSignupRequest and returns a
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
  public class RequestDownloadSignupMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// This shares its parameter and result types and its ZPolicy.None policy with
    /// ResendDownloadSignup; only the registered name and target method differ.
    /// </summary>
    public RequestDownloadSignupMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RequestDownloadSignup", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"request", typeof(global::Veldetro.Core.Auth.DownloadSignupRequest), null, false, false, false)}, typeof(global::Veldetro.Core.Auth.DownloadSignupResult), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.None), false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The request object goes through RequireReference by name. A target of the wrong type
      // raises NullReferenceException naming that type.
      return (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).RequestDownloadSignup(ZTypeDescriptor.RequireReference<global::Veldetro.Core.Auth.DownloadSignupRequest>(args[0], "request"));
    }
  }
}
