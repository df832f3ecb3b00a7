/*
 * Registers WebPageEditorMediaRead, which takes a single asset id rather than a page id. It
 * returns a WebPageMediaReadGrant from WebPageQuery.WebPageEditorMediaRead to confirmed users.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Methods.Queries
{
    public class WebPageEditorMediaReadQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorMediaReadQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorMediaRead", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // assetId has no value given and carries the false last flag.
          new ZParameterDescriptor(typeMap, "assetId", typeof (string), (object) null, false, false, false)
        }, typeof (WebPageMediaReadGrant), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// args[0] passes through RequireReference under the name "assetId" before
        /// WebPageEditorMediaRead receives it.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorMediaRead(ZTypeDescriptor.RequireReference<string>(args[0], "assetId"));
    }
}
