/*
 * Registers MigrateUser, restricted to ZPolicy.Admin, which hands two user id strings to
 * AuthMutation.MigrateUser and returns the resulting TuneUser.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class MigrateUserMutationDescriptor : ZMethodDescriptor
  {
    public MigrateUserMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "MigrateUser", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "oldUserId", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "newUserId", typeof (string), (object) null, false, false, false)
      }, typeof (TuneUser), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // oldUserId and newUserId are both strings, so only the descriptor order tells them apart:
      // args[0] is passed first and args[1] second. Swapping the descriptors without swapping
      // these indexes would change which id arrives in which position, with no type error to flag
      // it.
      return (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).MigrateUser(ZTypeDescriptor.RequireReference<string>(args[0], "oldUserId"), ZTypeDescriptor.RequireReference<string>(args[1], "newUserId"));
    }
  }
}
