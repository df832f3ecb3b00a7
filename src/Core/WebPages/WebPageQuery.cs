/*
 * Serves API reads of web pages. Each method passes its name, its arguments and a lambda to the
 * base Result, and the lambda produces the value. The editor and media reads first await
 * TuneEditorAccess.RequireEditor. They then hand the returned access to an IWebPageEditor or
 * IWebPageMedia, resolved from the context on each call. GetWebPage loads a page row directly, and
 * AmazonProducts lists products for admins.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Products;
using Veldetro.Core.Users;

namespace Veldetro.Core.WebPages
{
    /// <summary>Published web pages, and the editor's view of pages, drafts, history and media.</summary>
    public class WebPageQuery : ZQueryBase
    {
        public WebPageQuery(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// Only the Admin policy may call this.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<List<AmazonProduct>> AmazonProducts(string after = null, int limit = 100)
        {
            // after and limit go straight to the product list and are also passed to Result.
            return Result(nameof(AmazonProducts), p => Products.AmazonProducts.List(Context, after, limit), after, limit);
        }

        /// <summary>A page whose publish time has passed.</summary>
        public IZResult<WebPageContent> GetWebPage(string id)
        {
            // The id is trimmed of spaces and then of slashes, so " /a/b/ " and "a/b" load the
            // same row. Rows with no PublishedAt, or one not yet reached in UTC, are filtered out
            // before the required load. A null id throws at Trim.
            return Result(nameof(GetWebPage), p => DataModelLoader.QueryForId<WebPageContent>(Context, id.Trim().Trim('/'))
                .Filter(w => w.PublishedAt != null && w.PublishedAt < DateTime.UtcNow)
                .LoadRequiredDataModelAsync(), id);
        }

        /// <summary>What the caller may do in the page editor.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<TuneEditorAccess> WebPageEditorAccess()
        {
            // Unlike the other editor reads, this does not await RequireEditor first.
            return Result(nameof(WebPageEditorAccess), p => TuneEditorAccess.ForRequest(Context));
        }

        /// <summary>
        /// The attribute only needs a confirmed user; editor rights are checked by RequireEditor
        /// inside the lambda.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageCatalogue> WebPageEditorPages(string search = null, string cursor = null, int limit = 50,
            bool ascending = false, WebPageCatalogueStatus status = WebPageCatalogueStatus.Published,
            WebPageCatalogueOrder order = WebPageCatalogueOrder.Ranked)
        {
            // By default this returns 50 published pages in ranked order, descending. The access
            // that RequireEditor returns is passed on as the editor's caller argument.
            return Result(nameof(WebPageEditorPages), async p => await Editor().Pages(Context,
                await TuneEditorAccess.RequireEditor(Context), search, cursor, limit, ascending, status, order),
                search, cursor, limit, ascending, status, order);
        }

        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageEditorDetail> WebPageEditorPage(string pageId, string revisionId = null,
            bool publishedView = false, bool? reviewDraft = null)
        {
            // revisionId, publishedView and reviewDraft pass through unchanged; a null reviewDraft
            // leaves that choice to the editor service.
            return Result(nameof(WebPageEditorPage), async p => await Editor().Page(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId, revisionId, publishedView, reviewDraft),
                pageId, revisionId, publishedView, reviewDraft);
        }

        /// <summary>The caller's drafts.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageDraftList> WebPageEditorDrafts(int limit = 50)
        {
            // Lists only the caller's own drafts, up to limit.
            return Result(nameof(WebPageEditorDrafts), async p => await Editor().Drafts(Context,
                await TuneEditorAccess.RequireEditor(Context), limit), limit);
        }

        /// <summary>Drafts submitted for review.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageDraftList> WebPageEditorReviews(int limit = 50)
        {
            // Same shape as the drafts call, but it asks the editor for drafts submitted for
            // review.
            return Result(nameof(WebPageEditorReviews), async p => await Editor().Reviews(Context,
                await TuneEditorAccess.RequireEditor(Context), limit), limit);
        }

        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageHistory> WebPageEditorHistory(string pageId, int limit = 50, string digest = null)
        {
            // digest is passed through unchanged, along with the page and the limit.
            return Result(nameof(WebPageEditorHistory), async p => await Editor().History(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId, limit, digest), pageId, limit, digest);
        }

        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageMediaLimits> WebPageEditorMediaLimits(string pageId)
        {
            // Media calls go to IWebPageMedia rather than the editor, after the same editor check.
            return Result(nameof(WebPageEditorMediaLimits), async p => await Media().Limits(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId), pageId);
        }

        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageMediaLibrary> WebPageEditorMedia(string pageId)
        {
            return Result(nameof(WebPageEditorMedia), async p => await Media().Library(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId), pageId);
        }

        /// <summary>A short-lived grant to read an uploaded media asset.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageMediaReadGrant> WebPageEditorMediaRead(string assetId)
        {
            return Result(nameof(WebPageEditorMediaRead), async p => await Media().Read(Context,
                await TuneEditorAccess.RequireEditor(Context), assetId), assetId);
        }

        /// <summary>
        /// Resolved from the context on every call and not cached in a field.
        /// </summary>
        private IWebPageEditor Editor() => Context.GetRequiredService<IWebPageEditor>();

        private IWebPageMedia Media() => Context.GetRequiredService<IWebPageMedia>();
    }
}
