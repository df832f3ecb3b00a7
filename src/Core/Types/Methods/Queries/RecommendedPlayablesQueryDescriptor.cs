/*
 * Publishes EngagementQuery.RecommendedPlayables as the RecommendedPlayables query, returning a
 * list of Recommendation. Unlike the admin queries beside it, it is gated by ZPolicy.VirtualUser.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Engagement;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class RecommendedPlayablesQueryDescriptor : ZMethodDescriptor
    {
        public RecommendedPlayablesQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "RecommendedPlayables", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // count is declared with the value 3 in the descriptor.
          new ZParameterDescriptor(typeMap, "count", typeof (int), (object) 3, false, false, true)
        }, typeof (List<Recommendation>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.VirtualUser), false)
        {
        }

        /// <summary>
        /// A null count is passed on as 0 rather than 3. Any boxed value that is not an int makes
        /// the unboxing cast throw InvalidCastException.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as EngagementQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (EngagementQuery)))).RecommendedPlayables((int) (args[0] ?? (object) 0));
    }
}
