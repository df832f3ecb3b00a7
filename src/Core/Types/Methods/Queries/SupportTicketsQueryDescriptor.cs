/*
 * Exposes AdminQuery.SupportTickets as the SupportTickets query, returning a list of
 * AdminSupportTicket to admins. Its only input is a page size.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using Veldetro.Core.Help;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class SupportTicketsQueryDescriptor : ZMethodDescriptor
    {
        public SupportTicketsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SupportTickets", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // limit is declared with the value 50 in the descriptor.
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 50, false, false, true)
        }, typeof (List<AdminSupportTicket>), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// A null limit is passed as 0 rather than 50. A boxed int passes through unchanged, so 25
        /// produces SupportTickets(25).
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).SupportTickets((int) (args[0] ?? (object) 0));
    }
}
