/*
 * Registers SupportTicket, which hands one id to AdminQuery.SupportTicket and returns an
 * AdminSupportTicket to admins.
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
    public class SupportTicketQueryDescriptor : ZMethodDescriptor
    {
        public SupportTicketQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SupportTicket", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // id is the sole parameter and has no value given.
          new ZParameterDescriptor(typeMap, "id", typeof (string), (object) null, false, false, false)
        }, typeof (AdminSupportTicket), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// args[0] goes through RequireReference under the name "id". An empty args array throws
        /// IndexOutOfRangeException before that check runs.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).SupportTicket(ZTypeDescriptor.RequireReference<string>(args[0], "id"));
    }
}
