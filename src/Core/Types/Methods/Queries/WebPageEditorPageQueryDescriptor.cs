/*
 * Binds WebPageEditorPage to WebPageQuery.WebPageEditorPage, returning a WebPageEditorDetail to
 * confirmed users. One required page id is followed by three optional selectors, revisionId,
 * publishedView and reviewDraft, which Invoke converts by position.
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
    public class WebPageEditorPageQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorPageQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorPage", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // reviewDraft is a nullable bool declared with null, so it can carry three states, while
          // publishedView is a plain bool declared with false.
          new ZParameterDescriptor(typeMap, "pageId", typeof (string), (object) null, false, false, false),
          new ZParameterDescriptor(typeMap, "revisionId", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "publishedView", typeof (bool), (object) false, false, false, true),
          new ZParameterDescriptor(typeMap, "reviewDraft", typeof (bool?), (object) null, false, false, true)
        }, typeof (WebPageEditorDetail), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// pageId is checked by RequireReference, and revisionId uses an as cast. A null
        /// publishedView becomes false. reviewDraft uses as bool?, so a boxed true or false passes
        /// through and anything else arrives as null.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorPage(ZTypeDescriptor.RequireReference<string>(args[0], "pageId"), args[1] as string, (bool) (args[2] ?? (object) false), args[3] as bool?);
    }
}
