/*
 * Registers "UserChangeName" for callers who meet the VirtualUser policy. The method takes one
 * required ChangeUsernameArgs parameter named args and returns a TuneUser. Invoke hands the
 * checked args to AuthMutation.UserChangeName.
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
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Methods.Mutations
{
  /// <summary>
  /// Exposes AuthMutation.UserChangeName as "UserChangeName"; returns TuneUser. Changes the signed-in
  /// user's name; VirtualUser callers and above.
  /// </summary>
  public class UserChangeNameMutationDescriptor : ZMethodDescriptor
  {
    public UserChangeNameMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "UserChangeName", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "args", typeof (ChangeUsernameArgs), (object) null, false, false, false)
      }, typeof (TuneUser), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The target must be an AuthMutation, or a NullReferenceException naming its type is thrown.
      // Before the call, RequireReference checks args[0] under the name "args".
      return (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).UserChangeName(ZTypeDescriptor.RequireReference<ChangeUsernameArgs>(args[0], "args"));
    }
  }
}
