/*
 * Binds DecideGrowthAction to AdminMutation under the Admin policy. It takes an actionId, an
 * approve flag and an optional reason, and returns an AdminGrowthAction.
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

public class DecideGrowthActionMutationDescriptor : ZMethodDescriptor {
    public DecideGrowthActionMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "DecideGrowthAction", ApiExecutionType.Query, new List<ZParameterDescriptor> {
        new(typeMap, "actionId", typeof (string), null, false, false),
        new(typeMap, "approve", typeof (bool), null, false, false),
        new(typeMap, "reason", typeof (string), null, false, false, true)
    }, typeof (AdminGrowthAction), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.Admin) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as AdminMutation ?? throw new NullReferenceException($"{o.GetType()} is not a AdminMutation");
        // A null approve becomes false before the unboxing cast, so leaving it out passes false. A
        // non-null approve must be a boxed bool, or the cast throws InvalidCastException. reason
        // is read with as string and may be null.
        return cs.DecideGrowthAction(ZTypeDescriptor.RequireReference<string>(args[0], "actionId"), (bool)(args[1] ?? false), args[2] as string);
    }
}
