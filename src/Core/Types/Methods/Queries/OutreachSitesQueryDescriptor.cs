/*
 * Exposes AdminQuery.OutreachSites through the type map as the admin-only OutreachSites query,
 * returning a list of AdminOutreachSite. Invoke reads state and limit from the argument array by
 * position.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class OutreachSitesQueryDescriptor : ZMethodDescriptor
    {
        public OutreachSitesQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "OutreachSites", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // Both parameters are declared with a value and the true last flag, and neither goes
          // through RequireReference in Invoke.
          new ZParameterDescriptor(typeMap, "state", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 200, false, false, true)
        }, typeof (List<AdminOutreachSite>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// A non-string state becomes null through the as cast. A null limit reaches OutreachSites
        /// as 0, not the 200 given in the descriptor. A boxed value of another numeric type, such
        /// as a long, fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).OutreachSites(args[0] as string, (int) (args[1] ?? (object) 0));
    }
}
