/*
 * Binds CreateJamSession to JamMutation, returning a JamSession under the VirtualUser policy. type
 * and install are required and connectionOptions is optional.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Jams;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CreateJamSessionMutationDescriptor : ZMethodDescriptor {
    public CreateJamSessionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CreateJamSession", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "type", typeof (string), null, false, false),
        new(typeMap, "install", typeof (Installation), null, false, false),
        new(typeMap, "connectionOptions", typeof (List<string>), null, false, false, true)
    }, typeof (JamSession), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser) { }, false) { }

    /// <summary>
    /// Here install is required and goes through RequireReference, whereas CurrentUser reads its
    /// install argument with as and lets it be null. args must hold three entries in the declared
    /// order: type, install, connectionOptions.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as JamMutation ?? throw new NullReferenceException($"{o.GetType()} is not a JamMutation");
        // connectionOptions is declared optional, so a null value is passed through; a
        // supplied value goes through RequireReference like the required arguments.
        return cs.CreateJamSession(ZTypeDescriptor.RequireReference<string>(args[0], "type"), ZTypeDescriptor.RequireReference<Installation>(args[1], "install"), args[2] == null ? null : ZTypeDescriptor.RequireReference<List<string>>(args[2], "connectionOptions"));
    }
}
