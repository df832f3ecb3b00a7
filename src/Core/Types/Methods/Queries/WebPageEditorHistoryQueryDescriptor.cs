/*
 * Registers WebPageEditorHistory, which passes a required page id, a page size and an optional
 * digest to WebPageQuery.WebPageEditorHistory. It returns a WebPageHistory to confirmed users.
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
    public class WebPageEditorHistoryQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorHistoryQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorHistory", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // Only pageId lacks a value and carries the false last flag. limit is declared with 50
          // and digest with null.
          new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 50, false, false, true),
          new ZParameterDescriptor(typeMap, "digest", typeof (string), (object) null, false, false, true)
        }, typeof (WebPageHistory), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// pageId goes through RequireReference, and a null limit becomes 0. digest uses an as
        /// cast, so a non-string arrives as null, exactly as if it had been omitted.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorHistory(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), (int) (args[1] ?? (object) 0), args[2] as string);
    }
}
