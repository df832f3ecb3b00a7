/*
 * Exposes RenewSession on AuthMutation, taking an access token and a refresh token and returning a
 * TuneSession.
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
  public class RenewSessionMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// Unlike the other descriptors here, this passes null as the authorization attribute instead
    /// of an ApiAuthorizeAttribute with a ZPolicy.
    /// </summary>
    public RenewSessionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, @"RenewSession", ApiExecutionType.Query, new List<ZParameterDescriptor>() {new ZParameterDescriptor(typeMap, @"accessToken", typeof(string), null, false, false, false), new ZParameterDescriptor(typeMap, @"refreshToken", typeof(string), null, false, false, false)}, typeof(global::Veldetro.Core.Auth.TuneSession), new HashSet<string>(), null, false)
      {
      }
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Both tokens go through RequireReference with their parameter names, accessToken at index 0
      // and refreshToken at index 1, so swapping the declared order would swap them at the call.
      return (o as global::Veldetro.Core.Auth.AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", o.GetType()))).RenewSession(ZTypeDescriptor.RequireReference<global::System.String>(args[0], "accessToken"), ZTypeDescriptor.RequireReference<global::System.String>(args[1], "refreshToken"));
    }
  }
}
