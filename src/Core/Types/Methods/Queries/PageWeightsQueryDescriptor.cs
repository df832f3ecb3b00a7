/*
 * Maps the argument-free PageWeights query onto AdminQuery.PageWeights, restricted to
 * ZPolicy.Admin and returning a string.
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
    public class PageWeightsQueryDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// The empty parameter list means Invoke reads nothing from args, so any extra arguments
        /// are ignored.
        /// </summary>
        public PageWeightsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "PageWeights", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>(), typeof (string), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.Admin), false)
        {
        }

        /// <summary>
        /// If o is not an AdminQuery, the call throws NullReferenceException with o's runtime type
        /// in the message. If o is null, o.GetType() throws while that message is being built.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as AdminQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (AdminQuery)))).PageWeights();
    }
}
