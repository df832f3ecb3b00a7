/*
 * Maps SupportTicketLog to AdminQuery.SupportTicketLog, letting admins fetch one AdminSupportLog
 * by a ticket id and a file name. Invoke checks both string arguments.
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
    public class SupportTicketLogQueryDescriptor : ZMethodDescriptor
    {
        public SupportTicketLogQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "SupportTicketLog", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // Neither parameter has a value given, and both carry the false last flag, matching the
          // two RequireReference calls in Invoke.
          new ZParameterDescriptor(typeMap, "id", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "fileName", typeof (string), (object) null, false, false, false)
        }, typeof (AdminSupportLog), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// C# evaluates arguments left to right, so RequireReference runs on id before it runs on
        /// fileName.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).SupportTicketLog(ZTypeDescriptor.RequireReference<string>(args[0], "id"), ZTypeDescriptor.RequireReference<string>(args[1], "fileName"));
    }
}
