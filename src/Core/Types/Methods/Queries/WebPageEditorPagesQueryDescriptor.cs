/*
 * Exposes WebPageQuery.WebPageEditorPages as the WebPageEditorPages query, a catalogue listing for
 * confirmed users that returns a WebPageCatalogue. Six optional arguments (search text, cursor,
 * page size, direction, status filter and order) are unpacked by position in Invoke. The parameter
 * list and the casts therefore have to stay in the same order.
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
    public class WebPageEditorPagesQueryDescriptor : ZMethodDescriptor
    {
        public WebPageEditorPagesQueryDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageEditorPages", ApiExecutionType.Query, (List<ZParameterDescriptor>) new List<ZParameterDescriptor>()
        {
          // status is declared with Published and order with Ranked, both written with their full
          // namespace.
          new ZParameterDescriptor(typeMap, "search", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "cursor", typeof (string), (object) null, false, false, true),
          new ZParameterDescriptor(typeMap, "limit", typeof (int), (object) 50, false, false, true),
          new ZParameterDescriptor(typeMap, "ascending", typeof (bool), (object) false, false, false, true),
          new ZParameterDescriptor(typeMap, "status", typeof (WebPageCatalogueStatus), (object) Veldetro.Core.WebPages.Editing.WebPageCatalogueStatus.Published, false, false, true),
          new ZParameterDescriptor(typeMap, "order", typeof (WebPageCatalogueOrder), (object) Veldetro.Core.WebPages.Editing.WebPageCatalogueOrder.Ranked, false, false, true)
        }, typeof (WebPageCatalogue), new HashSet<string>(), (IApiAuthorize) new ApiAuthorizeAttribute(ZPolicy.ConfirmedUser), false)
        {
        }

        /// <summary>
        /// The fallbacks for null arguments differ from the values in the descriptor: limit becomes
        /// 0 instead of 50, status becomes Unknown instead of Published, and order becomes Unknown
        /// instead of Ranked. search and cursor become null for any non-string value.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => (o as WebPageQuery ?? throw new NullReferenceException(string.Format("{0} is not a {1}", (object) o.GetType(), (object) nameof (WebPageQuery)))).WebPageEditorPages(args[0] as string, args[1] as string, (int) (args[2] ?? (object) 0), (bool) (args[3] ?? (object) false), (WebPageCatalogueStatus) (args[4] ?? (object) WebPageCatalogueStatus.Unknown), (WebPageCatalogueOrder) (args[5] ?? (object) WebPageCatalogueOrder.Unknown));
    }
}
