/*
 * Registers the admin-only "WithdrawGrowthCard" method. It takes two required strings, cardId and
 * reason, and returns an AdminGrowthCard. Invoke forwards both values to
 * AdminMutation.WithdrawGrowthCard.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Mutations
{
    /// <summary>
    /// Admin-only call that withdraws a growth card by cardId, with the reason given.
    /// </summary>
    public class WithdrawGrowthCardMutationDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// Neither parameter has a default, so both are read by position: args[0] is cardId and
        /// args[1] is reason.
        /// </summary>
        public WithdrawGrowthCardMutationDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WithdrawGrowthCard", ApiExecutionType.Query, new List<ZParameterDescriptor>()
        {
          new ZParameterDescriptor(typeMap, "cardId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "reason", typeof (string), (object) null, false, false, false)
        }, typeof (AdminGrowthCard), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// Both strings pass through RequireReference under their parameter names before the call.
        /// A target that is not an AdminMutation raises a NullReferenceException naming its type.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminMutation ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminMutation)))).WithdrawGrowthCard(ZTypeDescriptor.RequireReference<string>(args[0], "cardId"), ZTypeDescriptor.RequireReference<string>(args[1], "reason"));
    }
}
