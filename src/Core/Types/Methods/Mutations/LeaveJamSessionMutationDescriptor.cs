/*
 * Maps LeaveJamSession, a ZPolicy.VirtualUser method, onto JamMutation.LeaveJamSession, which
 * takes the session key and returns a JamSession.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Methods.Mutations
{
  public class LeaveJamSessionMutationDescriptor : ZMethodDescriptor
  {
    public LeaveJamSessionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "LeaveJamSession", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "key", typeof (string), (object) null, false, false, false)
      }, typeof (JamSession), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // The key travels through RequireReference under the name "key", the same as its descriptor.
      // It is the only argument, so args[0] is the only slot read and any further entries are
      // ignored.
      return (o as JamMutation ?? throw new NullReferenceException(string.Format("{0} is not a JamMutation", (object) ((object) o).GetType()))).LeaveJamSession(ZTypeDescriptor.RequireReference<string>(args[0], "key"));
    }
  }
}
