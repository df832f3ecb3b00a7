/*
 * Exposes Login on AuthMutation, taking LoginArgs plus an Installation and an InstallAttribution
 * that both carry the last flag, and returning a TuneSession.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class LoginMutationDescriptor : ZMethodDescriptor
  {
    /// <summary>
    /// The authorizer passed to the base is null, whereas every other descriptor in this set
    /// supplies an ApiAuthorizeAttribute, including the ZPolicy.None one.
    /// </summary>
    public LoginMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "Login", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "args", typeof (LoginArgs), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "install", typeof (Installation), (object) null, false, false, true),
        new ZParameterDescriptor(typeMap, "attribution", typeof (InstallAttribution), (object) null, false, false, true)
      }, typeof (TuneSession), new HashSet<string>(), (IApiAuthorize) null, false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // Only args goes through RequireReference. install and attribution use as, so a null slot or
      // one holding another type reaches Login as null.
      return (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).Login(ZTypeDescriptor.RequireReference<LoginArgs>(args[0], "args"), args[1] as Installation, args[2] as InstallAttribution);
    }
  }
}
