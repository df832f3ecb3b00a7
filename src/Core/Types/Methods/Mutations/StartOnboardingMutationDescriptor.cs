/*
 * Describes StartOnboarding, which takes goal, level and device enums, then interest, source,
 * analyticsSessionId and startId entries declared with defaults Mix, Home, 0L and null, and
 * returns an OnboardingPath under the VirtualUser policy. Invoke casts the target to
 * EngagementMutation and forwards all seven values by position.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Engagement;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class StartOnboardingMutationDescriptor : ZMethodDescriptor
    {
        public StartOnboardingMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "StartOnboarding",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "goal", typeof(OnboardingGoal), null, false, false),
        new ZParameterDescriptor(typeMap, "level", typeof(OnboardingLevel), null, false, false),
        new ZParameterDescriptor(typeMap, "device", typeof(OnboardingDevice), null, false, false),
        new ZParameterDescriptor(typeMap, "interest", typeof(OnboardingInterest), OnboardingInterest.Mix, false, false, true),
        new ZParameterDescriptor(typeMap, "source", typeof(OnboardingSource), OnboardingSource.Home, false, false, true),
        new ZParameterDescriptor(typeMap, "analyticsSessionId", typeof(long), 0L, false, false, true),
        new ZParameterDescriptor(typeMap, "startId", typeof(string), null, false, false, true),

                }, typeof(OnboardingPath),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// Each enum and the long is unboxed from its slot. A null slot is replaced by the fallback
        /// written here: Unknown for each of the five enums and 0L for analyticsSessionId. For
        /// example, a null args[3] reaches StartOnboarding as OnboardingInterest.Unknown. startId
        /// is read with as and arrives as null when absent or not a string.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Engagement.EngagementMutation ?? throw new NullReferenceException(string.Format("{0} is not a EngagementMutation", o.GetType()))).StartOnboarding((OnboardingGoal) (args[0] ?? (object) OnboardingGoal.Unknown), (OnboardingLevel) (args[1] ?? (object) OnboardingLevel.Unknown), (OnboardingDevice) (args[2] ?? (object) OnboardingDevice.Unknown), (OnboardingInterest) (args[3] ?? (object) OnboardingInterest.Unknown), (OnboardingSource) (args[4] ?? (object) OnboardingSource.Unknown), (long) (args[5] ?? (object) 0L), args[6] as string);
    }
}
