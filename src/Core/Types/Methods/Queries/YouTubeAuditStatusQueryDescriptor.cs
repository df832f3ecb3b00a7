/*
 * Registers the argument-free YouTubeAuditStatus query, routing it to
 * AdminQuery.YouTubeAuditStatus and returning a string to admins. It has the same shape as
 * PageWeights.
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
    public class YouTubeAuditStatusQueryDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// There are no parameters, so Invoke reads nothing from args.
        /// </summary>
        public YouTubeAuditStatusQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "YouTubeAuditStatus", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>(), typeof (string), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// Throws NullReferenceException, with o's runtime type in the message, when o is not an
        /// AdminQuery.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).YouTubeAuditStatus();
    }
}
