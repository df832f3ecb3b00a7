/*
 * Binds the parameterless CompleteOnboarding call to EngagementMutation, returning UserOnboarding
 * under the VirtualUser policy. BuyStreakFreeze uses the same target type but the ConfirmedUser
 * policy.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Engagement;

namespace Veldetro.Core.Types.Methods.Mutations;

public class CompleteOnboardingMutationDescriptor : ZMethodDescriptor {
    public CompleteOnboardingMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "CompleteOnboarding", ApiExecutionType.Query, new List<ZParameterDescriptor> {
    }, typeof (UserOnboarding), new HashSet<string>(), new ApiAuthorizeAttribute(ZPolicy.VirtualUser) { }, false) { }

    public override object Invoke(IZContext context, object o, params object[] args) {
        var cs = o as EngagementMutation ?? throw new NullReferenceException($"{o.GetType()} is not a EngagementMutation");
        // No arguments are read, so any args passed in are ignored.
        return cs.CompleteOnboarding();
    }
}
