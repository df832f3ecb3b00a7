/*
 * Binds the argument-free WebPageEditorAccess query to WebPageQuery.WebPageEditorAccess. It
 * returns a TuneEditorAccess and requires ZPolicy.ConfirmedUser.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class WebPageEditorAccessQueryDescriptor : ZMethodDescriptor
    {
        /// <summary>
        /// The parameter list is empty, so no input is read from args.
        /// </summary>
        public WebPageEditorAccessQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorAccess", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>(), typeof (TuneEditorAccess), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// Throws NullReferenceException, with o's runtime type in the message, when o is not a
        /// WebPageQuery.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorAccess();
    }
}
