/*
 * Maps WebPageEditorReviews to WebPageQuery.WebPageEditorReviews, returning a WebPageDraftList to
 * confirmed users. It shares its limit parameter and result type with WebPageEditorDrafts.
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
    public class WebPageEditorReviewsQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorReviewsQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorReviews", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // limit is declared with the value 50 in the descriptor.
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 50, false, false, true)
        }, typeof (WebPageDraftList), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// A null limit reaches WebPageEditorReviews as 0, while a boxed 20 passes through as 20.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorReviews((int) (args[0] ?? (object) 0));
    }
}
