/*
 * Exposes SkipSocialPost to Admin callers with a postId string and an expectedDraftVersion int,
 * returning an AdminSocialPost. Invoke casts the target to AdminMutation and forwards both values
 * in declared order.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Methods.Mutations
{
    public class SkipSocialPostMutationDescriptor : ZMethodDescriptor
    {
        public SkipSocialPostMutationDescriptor(IZTypeMap typeMap)
            : base(
                typeMap,
                "SkipSocialPost",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor> {
                        new ZParameterDescriptor(typeMap, "postId", typeof(string), null, false, false),
        new ZParameterDescriptor(typeMap, "expectedDraftVersion", typeof(int), null, false, false),

                }, typeof(Veldetro.Core.Analytics.AdminSocialPost),
                new HashSet<string>(),
                new ApiAuthorizeAttribute(ZPolicy.Admin, new ZUserRole[0])
            ) { }

        /// <summary>
        /// A null expectedDraftVersion becomes 0. A non-null value must be a boxed int, because
        /// unboxing a boxed long or uint to int throws InvalidCastException. postId goes through
        /// RequireReference with its parameter name.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) =>
            (o as Veldetro.Core.Analytics.AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a AdminMutation", o.GetType()))).SkipSocialPost(ZTypeDescriptor.RequireReference<string>(args[0], "postId"), (int) (args[1] ?? (object) 0));
    }
}
