using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Products;
using Veldetro.Core.Users;
using static Veldetro.Core.TuneLib;

namespace Veldetro.Core.WebPages
{
    public class WebPageMutation : ZMutationBase
    {
        public WebPageMutation(IZContext context) : base(context) { }

        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<AmazonProduct> SaveAmazonProduct(AmazonProductInput input) =>
            Result(nameof(SaveAmazonProduct), _ => AmazonProducts.Save(Context, input), input);

        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<List<WebPageContent>> UpdateWebContent() =>
            Result(nameof(UpdateWebContent), async _ =>
            {
                // Access is checked again inside the body, on top of the Admin policy attribute,
                // before any files are cleared.
                await TuneEditorAccess.RequireAdmin(Context);
                // Files are cleared before the seed reruns so the returned models are rebuilt from
                // current content.
                FileSeed.ClearFiles();
                await WebPageSeed.ReExec(Context);

                return WebPageSeed.DbModels;
            });

        /// <summary>
        /// Re-run the rewriter. Pass <paramref name="pageId"/> to refresh a single page.
        ///
        /// Refused for a database page: the rewriter writes <c>_rewrite.md</c>, which
        /// cannot stand in for a page published from the editor.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<List<WebPageContent>> RewriteWebContent(string pageId = null) =>
            Result(nameof(RewriteWebContent), async _ =>
            {
                await TuneEditorAccess.RequireAdmin(Context);

                // A null or empty id rewrites every page and skips the managed-page check
                // entirely.
                if (!string.IsNullOrEmpty(pageId))
                {
                    // The id is trimmed of spaces and slashes the same way PublishWebContent
                    // normalises it, so "/a/" and "a" find the same row.
                    var managed = await DataModelLoader.LoadDataModelAsync<WebPageContent>(
                        DataModelLoader.QueryForId<WebPageContent>(Context, pageId.Trim().Trim('/')));
                    // A page that does not exist yet passes this check and is left to the
                    // rewriter.
                    if (managed != null && WebPageRevision.IsManaged(managed))
                        throw new ParameterZException(Context,
                            $"'{managed.Id}' is published from the editor. Export it with "
                            + "`content export`, edit the working copy, and `content submit` a draft "
                            + "— rewriteWebContent cannot write _rewrite.md over a database page.");
                }

                var rewriter = Context.GetRequiredService<IWebPageRewriter>();
                return await rewriter.RewriteWebContentIdeas(pageId, WebPageSeed.DbModels);
            }, pageId);

        /// <summary>
        /// Re-publish pages from their files. A page is only published here when it was
        /// ALREADY published; a page that has never been published, or one published from
        /// the editor, is refused.
        /// (Pass <paramref name="pageIds"/> comma-separated.)
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<List<string>> PublishWebContent(string pageIds) =>
            Result(nameof(PublishWebContent), async _ =>
            {
                await TuneEditorAccess.RequireAdmin(Context);

                // Entries are split on commas, trimmed of spaces and slashes, emptied ones dropped
                // and duplicates removed, so " /a/, a,," becomes the single id "a". An empty list
                // skips the database query and publishes nothing.
                var ids = pageIds.Split(',')
                    .Select(i => i.Trim().Trim('/')).Where(i => i.Length > 0).Distinct().ToList();

                // The refusal below reads `publishedAt` from the DATABASE.
                var db = ids.Count == 0
                    ? new List<WebPageContent>()
                    : await DataModelLoader.LoadDataModelsAsync(
                        DataModelLoader.Limit(
                            DataModelLoader.FilterKeyIn(ZContexts.QueryFor<WebPageContent>(Context),
                                "Id", ids.ToArray()), ids.Count));

                // Ids are matched ordinally, so a page id differing only in case is treated as not
                // found and refused as never published.
                var storedById = db.ToDictionary(r => r.Id, StringComparer.Ordinal);

                // Every id is checked before any file is published, so one refused id leaves all
                // the others in the batch unpublished too.
                foreach (var id in ids)
                {
                    storedById.TryGetValue(id, out var stored);

                    // This check runs before the publishedAt check, so an editor-managed page gets
                    // this message even when it also has a publish date.
                    if (stored != null && WebPageRevision.IsManaged(stored))
                        throw new ParameterZException(Context,
                            $"'{id}' is published from the editor (publishWebPageRevision). A file-based "
                            + "publish cannot undo a database revision.");

                    // A missing row and a row without publishedAt are refused alike; this mutation
                    // only refreshes pages that are already live.
                    if (stored == null || !stored.PublishedAt.HasValue)
                        throw new ParameterZException(Context,
                            $"'{id}' has never been published. A human releases new content at "
                            + "/admin/review; this mutation cannot set publishedAt on a never-published page.");
                }

                var published = new List<string>();
                foreach (var id in ids)
                {
                    var dir = System.IO.Path.Combine(Context.App.Storage.Assets.AssetDirectory,
                                                     "web_pages", id);
                    // A page whose directory holds no _meta.json is logged and left out of the
                    // result rather than failing the batch, so the returned list can be shorter
                    // than the ids passed.
                    if (WebPageMeta.Publish(Context, dir))
                        published.Add(id);
                    else
                        ZContexts.Warning(Log, "[PUBLISH] {id} has no {file}", id, "_meta.json");
                }

                // The files and the database have to be reconciled before the page is served.
                FileSeed.ClearFiles();
                // The seed is rerun after the files are cleared so the database and served files
                // agree before the publisher is notified.
                await WebPageSeed.ReExec(Context);

                // The publisher service is optional; when none is registered, publishing still
                // succeeds without the notification.
                var publisher = Context.GetService<IWebPagePublisher>();
                // Only ids whose metadata was actually published are passed on, not every
                // requested id.
                if (publisher != null) await publisher.OnPublished(Context, published);

                return published;
            }, pageIds);

        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<List<string>> GenerateScoreAssets(int maxAgeDays = 0) =>
            Result(nameof(GenerateScoreAssets), async _ =>
            {
                await TuneEditorAccess.RequireAdmin(Context);
                return await Context
                    .GetRequiredService<IServerSeed>()
                    .GenerateScoreAssets(Context, maxAgeDays <= 0
                        ? (System.DateTime?)null
                        : ZEnv.Now - System.TimeSpan.FromDays(maxAgeDays));
            }, maxAgeDays);

        // === draft editing/media mutations ===

        /// <summary>
        /// Save the caller's draft of a page. <paramref name="expectedSequence"/> is the workspace
        /// sequence the caller believes it is at: a stale tab is refused rather than allowed to
        /// overwrite. <paramref name="operationId"/> makes a retry return the same revision instead
        /// of writing a second.
        /// </summary>
        [ApiDocs("Save the caller's draft of a page. `expectedSequence` is the workspace sequence the "
            + "caller believes it is at — a stale tab is refused rather than allowed to overwrite — and "
            + "`operationId` makes a retry return the same revision instead of writing a second")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageEditorDetail> SaveWebPageDraft(WebPageDocument document,
            uint expectedSequence, string operationId) =>
            Result(nameof(SaveWebPageDraft), async _ => await Editor()
                .SaveDraft(Context, await TuneEditorAccess.RequireEditor(Context), document, expectedSequence, operationId),
                document, expectedSequence, operationId);

        /// <summary>
        /// Submit the caller's draft for review at an exact sequence. Publishing remains an
        /// administrator's act.
        /// </summary>
        [ApiDocs("Submit the caller's draft for review at an exact sequence. Publishing remains an "
            + "administrator's act")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageEditorDetail> SubmitWebPageDraft(string pageId, uint expectedSequence) =>
            Result(nameof(SubmitWebPageDraft), async _ => await Editor()
                .SubmitDraft(Context, await TuneEditorAccess.RequireEditor(Context), pageId, expectedSequence),
                pageId, expectedSequence);

        /// <summary>
        /// Reserve quota and issue a five-minute exact-key upload grant. The signed URL is not stored.
        /// </summary>
        [ApiDocs("Reserve quota and issue a five-minute exact-key upload grant. The signed URL is not stored")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageMediaGrant> RequestWebPageMediaUpload(string pageId, string contentType,
            string checksum, long length, string operationId) =>
            Result(nameof(RequestWebPageMediaUpload), async _ => await Media()
                .RequestUpload(Context, await TuneEditorAccess.RequireEditor(Context), pageId,
                    contentType, checksum, length, operationId),
                pageId, contentType, checksum, length, operationId);

        /// <summary>
        /// Validate the uploaded object and mark it Ready, or Unknown if the object is not there yet.
        /// </summary>
        [ApiDocs("Validate the uploaded object and mark it Ready, or Unknown if the object is not there yet")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageMediaAsset> CompleteWebPageMediaUpload(string assetId) =>
            Result(nameof(CompleteWebPageMediaUpload), async _ => await Media()
                .CompleteUpload(Context, await TuneEditorAccess.RequireEditor(Context), assetId),
                assetId);

        /// <summary>
        /// Attach a Ready asset, a packaged file version, or a normalised YouTube id to the caller's draft.
        /// </summary>
        [ApiDocs("Attach a Ready asset, a packaged file version, or a normalised YouTube id to the caller's draft")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageEditorDetail> AttachWebPageMedia(string pageId, WebPageMediaTarget target,
            uint expectedSequence, string operationId, string assetId = null, string fileVersionId = null,
            string providerVideoId = null, string sectionId = null) =>
            Result(nameof(AttachWebPageMedia), async _ => await Media().Attach(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId, assetId, fileVersionId, providerVideoId,
                target, sectionId, expectedSequence, operationId),
                pageId, target, expectedSequence, operationId, assetId, fileVersionId, providerVideoId, sectionId);

        /// <summary>
        /// Detach media from the caller's draft. Previous revision references stay on that revision.
        /// </summary>
        [ApiDocs("Detach media from the caller's draft. Previous revision references stay on that revision")]
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<WebPageEditorDetail> DetachWebPageMedia(string pageId, WebPageMediaTarget target,
            uint expectedSequence, string operationId, string sectionId = null) =>
            Result(nameof(DetachWebPageMedia), async _ => await Media().Detach(Context,
                await TuneEditorAccess.RequireEditor(Context), pageId, target, sectionId, expectedSequence, operationId),
                pageId, target, expectedSequence, operationId, sectionId);

        // === publishing / rollback mutations ===

        /// <summary>
        /// Publish an exact revision at the expected publication sequence. A retry with the same
        /// <paramref name="operationId"/> returns the same receipt; a stale sequence is a conflict.
        /// </summary>
        [ApiDocs("Publish an exact revision at the expected publication sequence. A retry with the same "
            + "operationId returns the same receipt; a stale sequence is a conflict")]
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<WebPagePublication> PublishWebPageRevision(string pageId, string revisionId,
            uint expectedSequence, string operationId, string changeReason = null,
            string experimentInterruptReason = null) =>
            Result(nameof(PublishWebPageRevision), async _ => await Publisher().Publish(Context,
                await TuneEditorAccess.RequireAdmin(Context), pageId, revisionId, expectedSequence,
                operationId, changeReason, experimentInterruptReason),
                pageId, revisionId, expectedSequence, operationId, changeReason, experimentInterruptReason);

        /// <summary>
        /// Roll back a page by publishing a previously published revision as a new sequence.
        /// </summary>
        [ApiDocs("Roll back a page by publishing a previously published revision as a new sequence")]
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<WebPagePublication> RollbackWebPage(string pageId, string revisionId,
            uint expectedSequence, string operationId, string changeReason,
            string experimentInterruptReason = null) =>
            Result(nameof(RollbackWebPage), async _ => await Publisher().Rollback(Context,
                await TuneEditorAccess.RequireAdmin(Context), pageId, revisionId, expectedSequence,
                operationId, changeReason, experimentInterruptReason),
                pageId, revisionId, expectedSequence, operationId, changeReason, experimentInterruptReason);

        /// <summary>
        /// Submit a generated document as an unpublished <c>Submitted</c> draft. Never sets
        /// <c>publishedAt</c>.
        /// </summary>
        [ApiDocs("Submit a generated document as an unpublished Submitted draft. Never sets publishedAt")]
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<WebPageEditorDetail> SubmitGeneratedWebPage(WebPageDocument document, string operationId) =>
            Result(nameof(SubmitGeneratedWebPage), async _ => await Publisher()
                .SubmitGenerated(Context, await TuneEditorAccess.RequireAdmin(Context), document, operationId),
                document, operationId);

        /// <summary>
        /// Return a submitted draft to <c>ChangesRequested</c> with a note. Never publishes.
        /// </summary>
        [ApiDocs("Return a submitted draft to ChangesRequested with a note. Never publishes")]
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<WebPageEditorDetail> RequestWebPageChanges(string pageId, string note) =>
            Result(nameof(RequestWebPageChanges), async _ => await Publisher()
                .RequestChanges(Context, await TuneEditorAccess.RequireAdmin(Context), pageId, note, null),
                pageId, note);

        /// <summary>
        /// Discard a pending draft, and write a <c>Rejected</c> <c>GeneratePage</c> receipt. Never a
        /// silent delete.
        /// </summary>
        [ApiDocs("Discard a pending draft and write a Rejected GeneratePage receipt. Never a silent delete")]
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<string> DiscardWebPageDraft(string pageId, string reason) =>
            Result(nameof(DiscardWebPageDraft), async _ =>
            {
                // The admin check is awaited before DiscardDraft runs, so an unauthorised caller
                // never reaches the discard or its receipt.
                await Publisher().DiscardDraft(Context, await TuneEditorAccess.RequireAdmin(Context), pageId, reason);
                // The page id is echoed back because the discard itself returns no value.
                return pageId;
            }, pageId, reason);

        /// <summary>
        /// These services are resolved on each call rather than held in fields, and a missing
        /// registration throws instead of returning null.
        /// </summary>
        private IWebPageEditor Editor() => Context.GetRequiredService<IWebPageEditor>();
        private IWebPageMedia Media() => Context.GetRequiredService<IWebPageMedia>();
        private IWebPagePublication Publisher() => Context.GetRequiredService<IWebPagePublication>();
    }
}
