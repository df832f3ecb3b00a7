/*
 * Binds CloseJamSession to JamMutation with one required key string, a JamSession result and the
 * VirtualUser policy.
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

public class CloseJamSessionMutationDescriptor : ZMethodDescriptor {
    public CloseJamSessionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CloseJamSession", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "key", typeof (string), null, false, false)
    }, typeof (JamSession), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as JamMutation ?? throw new NullReferenceException($"{o.GetType()} is not a JamMutation");
        // The key is read from args[0] through RequireReference with the name "key", which matches
        // the single entry in the constructor's parameter list. The returned JamSession is passed
        // back without change.
        return cs.CloseJamSession(ZTypeDescriptor.RequireReference<string>(args[0], "key"));
    }
}
