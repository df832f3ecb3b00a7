/*
 * Binds JoinJamSession to JamMutation.JoinJamSession under ZPolicy.VirtualUser. The constructor
 * declares key, install and connectionOptions, and Invoke forwards them by position to produce a
 * JoinedJamSession.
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
  public class JoinJamSessionMutationDescriptor : ZMethodDescriptor
  {
    public JoinJamSessionMutationDescriptor(IZTypeMap typeMap)
      : base(typeMap, "JoinJamSession", ApiExecutionType.Query, new List<ZParameterDescriptor>()
      {
        new ZParameterDescriptor(typeMap, "key", typeof (string), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "install", typeof (Installation), (object) null, false, false, false),
        new ZParameterDescriptor(typeMap, "connectionOptions", typeof (List<string>), (object) null, false, false, true)
      }, typeof (JoinedJamSession), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser, Array.Empty<ZUserRole>()), false)
    {
    }

    /// <summary>
    /// key and install go through RequireReference with their declared names. connectionOptions
    /// uses a direct (List&lt;string&gt;) cast rather than as, so null passes through, but a slot
    /// holding any other type throws InvalidCastException instead of becoming null.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      // connectionOptions is declared optional, so unlike key and install it may be null.
      return (o as JamMutation ?? throw new NullReferenceException(string.Format("{0} is not a JamMutation", (object) ((object) o).GetType()))).JoinJamSession(ZTypeDescriptor.RequireReference<string>(args[0], "key"), ZTypeDescriptor.RequireReference<Installation>(args[1], "install"), (List<string>) args[2]);
    }
  }
}
