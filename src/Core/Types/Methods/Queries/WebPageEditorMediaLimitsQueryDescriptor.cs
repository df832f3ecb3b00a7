/*
 * Maps WebPageEditorMediaLimits to WebPageQuery.WebPageEditorMediaLimits, returning the
 * WebPageMediaLimits for one page to confirmed users.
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
    public class WebPageEditorMediaLimitsQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorMediaLimitsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorMediaLimits", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // pageId has no value given and carries the false last flag.
          new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false)
        }, typeof (WebPageMediaLimits), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// Only args[0] is read; it is checked by RequireReference under the name "pageId", and any
        /// further elements are ignored.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorMediaLimits(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"));
    }
}
