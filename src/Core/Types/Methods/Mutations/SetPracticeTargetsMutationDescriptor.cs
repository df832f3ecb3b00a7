/*
 * Registers "SetPracticeTargets", which passes minutesPerDay and daysPerWeek as UInt32 values to
 * EngagementMutation.SetPracticeTargets. It declares UserPracticePlan as the result and attaches
 * an ApiAuthorizeAttribute for the VirtualUser policy.
 */
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// Each null argument becomes 0u before unboxing, so omitting both calls SetPracticeTargets(0,
    /// 0). A boxed value of another numeric type, such as Int32 30, makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public class SetPracticeTargetsMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Invokes method
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) =>
            (o as global::Veldetro.Core.Engagement.EngagementMutation ?? throw new System.NullReferenceException($"{o.GetType()} is not a EngagementMutation")).SetPracticeTargets((global::System.UInt32)(args[0] ?? 0u), (global::System.UInt32)(args[1] ?? 0u));

        /// <summary>
        /// Creates a new Method descriptor
        /// </summary>
        public SetPracticeTargetsMutationDescriptor(IZTypeMap typeMap) : base(typeMap, "SetPracticeTargets", ApiExecutionType.Query, new List<ZParameterDescriptor>
        {
            new ZParameterDescriptor(typeMap, "minutesPerDay", typeof(global::System.UInt32)),
            new ZParameterDescriptor(typeMap, "daysPerWeek", typeof(global::System.UInt32))
        }, typeof(global::Veldetro.Core.Grading.PracticePlanning.UserPracticePlan),
        new HashSet<string>
        {
        }, new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }
    }
}
