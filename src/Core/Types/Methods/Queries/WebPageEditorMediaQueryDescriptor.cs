/*
 * Exposes WebPageQuery.WebPageEditorMedia as the WebPageEditorMedia query, returning a
 * WebPageMediaLibrary for one page. Its parameter list matches WebPageEditorMediaLimits; only the
 * method called and the result type differ.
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
    public class WebPageEditorMediaQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorMediaQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorMedia", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // pageId has no value given.
          new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false)
        }, typeof (WebPageMediaLibrary), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// RequireReference checks pageId before WebPageEditorMedia runs.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorMedia(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"));
    }
}
