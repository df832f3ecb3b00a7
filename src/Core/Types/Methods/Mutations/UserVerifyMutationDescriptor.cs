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
  /// Exposes AuthMutation.UserVerify as "UserVerify"; returns TuneUser. Confirms a user with the
  /// emailed code, then names the page to go on to; open to any caller.
  /// </summary>
  public class UserVerifyMutationDescriptor : ZMethodDescriptor
  {
    public UserVerifyMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "UserVerify", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "args", typeof (VerifyUserCodeArgs), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "next", typeof (string), (object) null, false, false, true)
      }, typeof (TuneUser), new HashSet<string>(), (IApiAuthorize) null, false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      return (o as AuthMutation ?? throw new NullReferenceException(string.Format("{0} is not a AuthMutation", (object) ((object) o).GetType()))).UserVerify(ZTypeDescriptor.RequireReference<VerifyUserCodeArgs>(args[0], "args"), args[1] as string);
    }
  }
}
