/*
 * Maps Logout, a ZPolicy.VirtualUser method, to AuthMutation.Logout, which takes an Installation
 * whose last flag is set and returns a TuneSession.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class LogoutMutationDescriptor : ZMethodDescriptor
  {
    public LogoutMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "Logout", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "install", typeof (Installation), (object) null, false, false, true)
      }, typeof (TuneSession), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // install is the only parameter. Because it is read with as Installation, a null slot, or
      // one holding another type, results in Logout(null).
      return (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).Logout(args[0] as Installation);
    }
  }
}
