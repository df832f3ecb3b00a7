/*
 * Binds DecideSocialPostBoard to AdminMutation under the Admin policy. It takes a board string, an
 * approve flag and an optional reason, and returns an AdminSocialPostBatch.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations;

public class DecideSocialPostBoardMutationDescriptor : ZMethodDescriptor {
    public DecideSocialPostBoardMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "DecideSocialPostBoard", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "board", typeof (string), null, false, false),
        new(typeMap, "approve", typeof (bool), null, false, false),
        new(typeMap, "reason", typeof (string), null, false, false, true)
    }, typeof (AdminSocialPostBatch), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AdminMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AdminMutation");
        // Arguments map as in DecideGrowthAction: board goes through RequireReference, a null
        // approve is passed as false, and reason is read with as string, so it may be null.
        return cs.DecideSocialPostBoard(ZTypeDescriptor.RequireReference<string>(args[0], "board"), (bool)(args[1] ?? false), args[2] as string);
    }
}
