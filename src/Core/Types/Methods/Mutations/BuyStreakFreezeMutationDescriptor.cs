/*
 * Binds the parameterless BuyStreakFreeze call to EngagementMutation, returning a UserPracticePlan
 * under the ConfirmedUser policy; Invoke ignores args.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Engagement;
using Veldetro.Core.Grading.PracticePlanning;

namespace Veldetro.Core.Types.Methods.Mutations;

public class BuyStreakFreezeMutationDescriptor : ZMethodDescriptor {
    public BuyStreakFreezeMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "BuyStreakFreeze", ApiExecutionType.Query, new List<ZParameterDescriptor> {
    }, typeof (UserPracticePlan), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        // When o is null, the o.GetType() call inside the message throws its own
        // NullReferenceException. Any other target that is not an EngagementMutation gets an
        // exception naming its runtime type.
        var cs = o as EngagementMutation ?? throw new NullReferenceException($"{o.GetType()} is not a EngagementMutation");
        return cs.BuyStreakFreeze();
    }
}
