/*
 * Describes ShareAchievement as an API method with one achievementId string parameter, a
 * UserAchievement result and a VirtualUser policy with no roles. Invoke casts the target object to
 * EngagementMutation and calls its ShareAchievement.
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
    public class ShareAchievementMutationDescriptor : ZMethodDescriptor
    {
        public ShareAchievementMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "ShareAchievement",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "achievementId", typeof(string), null, false, false),

                }, typeof(UserAchievement),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.VirtualUser, new ZUserRole[0])
            ) { }

        /// <summary>
        /// A target that is not an EngagementMutation ends in a NullReferenceException whose
        /// message names the target's runtime type. Otherwise args[0] goes through RequireReference
        /// under the name "achievementId" before the call.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Engagement.EngagementMutation ?? throw new NullReferenceException(string.Format("{0} is not a EngagementMutation", o.GetType()))).ShareAchievement(ZTypeDescriptor.RequireReference<string>(args[0], "achievementId"));
    }
}
