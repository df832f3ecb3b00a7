using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Contexts.Roles.Data;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Observability;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages.Authoring;
using Veldetro.Core.WebPages.Generators;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages.Seed {
    public partial class WebPageSeed : DataSeed<WebPageContent, WebPageContentStub> {
        internal const int WithdrawalBatchLimit = 1_000;
        internal const int RelatedLoadPageSize = 500;
        internal const int UnpublishedQueueChunkSize = 100;
        internal const int UnpublishedQueueSaveAttempts = 4;
        internal const int RelatedDeleteMaxAttempts = 4;
        internal System.Func<Task> BeforeWithdrawalSaveForTests { get; set; }

        // Pages retired by an operator are absent from the files and their rows are removed together.
        private static readonly string[] WithdrawnPageIds = {
            "lessons/twelve-bar-blues",
            "lessons/twelve-bar-blues/improvise",
            "lessons/twelve-bar-blues/the-chords",
            "lessons/twelve-bar-blues/the-scale"
        };

        private static readonly List<string> _allowedLinks = new List<string> {
            "exercises", "jam", "install", "contact"
        };

        private static readonly List<string> _allowedPaths = new List<string> {
            "exercises/", "account/", "auth/"
        };

        public List<Diagram> Diagrams { get; private set; } = new List<Diagram>();

        public List<WebPageVideo> Videos { get; private set; } = new List<WebPageVideo>();

        public bool IsLinkSupported(string path) {
            // Absolute http and https links are accepted without checking.
            if (path.StartsWith("http://") || path.StartsWith("https://"))
                return true;

            // A fragment is stripped, so "lessons/x#part" is checked as "lessons/x". A bare
            // "#part" or "/" reduces to empty and is accepted.
            var idx = path.IndexOf('#');
            if (idx >= 0)
                path = path.Substring(0, idx);
            path = path.TrimStart('/');

            if (path.Length <= 0)
                return true;

            if (_allowedLinks.Contains(path) || _allowedPaths.Any(p => path.StartsWith(p)))
                return true;

            // File stubs take precedence. Catalogue is consulted only for pages with no file, and
            // a row-only page is a valid target only when it is published.
            var stub = Stubs.FirstOrDefault(s => s.ItemId == path);
            if (stub == null) {
                var page = Catalogue?.FirstOrDefault(p => p.Id == path);
                if (page != null)
                    return page.PublishedAt.HasValue;
                ZContexts.Warning(Context.Log, "[MD] {path} does not exist", path);
                SeedHealth.Report(nameof(WebPageSeed), path, "linked page does not exist");
                return false;
            }
            if (!stub.PublishedAt.HasValue) {
                ZContexts.Warning(Context.Log, "[MD] {path} exists, but is not published", path);
                SeedHealth.Report(nameof(WebPageSeed), path, "linked page is not published");
                return false;
            }
            return true;
        }

        public WebPageContentStub FindScore(Score score, string partId = null) {
            // Improv scores use their generated page id, not the sheet-music path.
            if (score.Classification == SongClassification.Improv)
                return FindPage(ImprovPageGenerator.PageId(score.Id));
            var path = $"sheet-music/{score.GetFullSlug("/")}";
            if (partId != null)
                path += $"/{partId}";
            return FindPage(path);
        }

        public WebPageContentStub FindPage(string path) {
            path = path.TrimStart('/');
            // Resolves against the shared TuneLib.WebPageSeed instance rather than this one. It
            // throws when the page is missing rather than returning null.
            return TuneLib.WebPageSeed.Stubs
                .FirstOrDefault(s => s.ItemId == path)
                ?? throw new System.ArgumentException($"Unable to find WebPage {path}");
        }

        public static string GetWebPageAssetDirForContext(IZContext context) {
            var root = context.App.Storage.Assets.AssetDirectory;
            return System.IO.Path.Combine(root, "web_pages");
        }
        
        // NOTE the prefetches here are _very_ important for a large portion of the remaining seeds depend on Markdown sections
        protected override IZQueryable<WebPageContent> FetchQuery() =>
            base.FetchQuery()
                .Fetch(wpc => wpc.Sections)
                .ThenFetch(s => s.Actions)
                .Fetch(wpc => wpc.Sections)
                .ThenFetch(s => s.Diagram)
                .ThenFetch(d => d.Notes);

        private string _rootDir = "";

        protected override async Task<List<WebPageContentStub>> GetStubs() {
            _rootDir = GetWebPageAssetDirForContext(Context);
            
            var wpStub = await ScanMarkdownDir(Context);
            // Withdrawn page ids must not reappear as files. Their rows are deleted every pass, so
            // a returning source would be seeded and then removed again.
            if (wpStub.Any(s => WithdrawnPageIds.Contains(s.ItemId)))
                throw new System.InvalidOperationException(
                    "Withdrawn twelve-bar-blues page source must remain absent.");

            // The breadcrumb dictionary starts from the file stubs. Database-owned rows from
            // Catalogue then replace their entries, so breadcrumbs use the stored title and
            // publication for those pages.
            var pages = wpStub.ToDictionary(
                s => s.ItemId,
                s => new WebPageContent {
                    Id = s.ItemId,
                    Title = s.Title,
                    PublishedAt = s.PublishedAt,
                    RedirectToPath = s.RedirectToPath
                }, System.StringComparer.Ordinal);
            foreach (var page in Catalogue ?? System.Array.Empty<WebPageContent>()) {
                if (WebPageRevision.IsManaged(page))
                    pages[page.Id] = page;
            }
            foreach (var stub in wpStub)
                stub.FinalizeBreadcrumbs(Context, pages);
            return wpStub;
        }
        
        private async Task<List<WebPageContentStub>> ScanMarkdownDir(IZContext context,
            WebPageContentStub parent = null, params string[] paths) {
            
            var subPath = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), paths);
            var dir = System.IO.Path.Join(_rootDir, subPath);
            // Every subdirectory is one page. Its path relative to the asset root becomes the page
            // path.
            var dirs = System.IO.Directory.GetDirectories(dir);

            List<WebPageContentStub> ret = new List<WebPageContentStub>();
            // The root call (no paths) creates no page of its own and only recurses.
            if (paths.Any()) {
                var stub = LoadPage(context, parent, paths);
                parent = stub;
                ret.Add(stub);
            }

            foreach (var d in dirs) {
                // only the sub-path
                var relPath = d.Substring(dir.Length).TrimStart(System.IO.Path.DirectorySeparatorChar);
                ret.AddRange(await ScanMarkdownDir(context, parent, paths.Concat(new[]{relPath}).ToArray()));
            }

            return ret;
        }
        
         private WebPageContentStub LoadPage(IZContext context, WebPageContentStub parent,
            params string[] paths) {
            var filePath = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), paths);
            var stub = new WebPageContentStub(Context, filePath, parent);
            
            // NOTE this is really only for "links" - seeds should not be generating data ever
            stub.SavePage(context);
            return stub;
        }

        /// <summary>
        /// The complete set of pages across every editing source: published pages,
        /// unpublished file pages, and pages that exist only as rows. Pages that
        /// have gone away are removed. Leaving an absent page in place would let a
        /// link targeting it remain silently valid.
        /// </summary>
        public IReadOnlyCollection<WebPageContent> Catalogue { get; internal set; }

        public bool IsManaged(string pageId) => ManagedPageIds.Contains(pageId);
        
        /// <summary>
        /// Page ids whose rows are database-owned revision roots. The content
        /// files must never write them (every seed save reconciles the
        /// descendant graph against file-described stubs), and every gate and
        /// read path checks this set before trusting a file snapshot.
        /// </summary>
        public HashSet<string> ManagedPageIds { get; private set; } = new(System.StringComparer.Ordinal);

        /// <summary>
        /// Snapshot the page catalogue before ANY rows are written. Every source,
        /// content root and managed root alike, must be observable before the
        /// first write.
        /// </summary>
        protected override Task BeforeStubsSaved() => RefusePagesPublishedDuringThePass();

        /// <summary>
        /// <para>
        /// Resolve every authored lesson-course root from its own row and align
        /// it with the live lesson it now names. Runs after the content
        /// snapshot, so save order cannot delete a page an earlier save had
        /// already published; and it never writes to a database-owned root.
        /// </para>
        /// <para>
        /// This fills pages that have no row yet, or whose live root has no
        /// course. It never replaces a root that already hangs one: a stored
        /// lesson that no longer parses as LAYERS (a maintenance column holding
        /// a non-layers value) is skipped with its exception logged, so the
        /// course keeps what it has. That is the repair path, not a regression.
        /// </para>
        /// </summary>
        public async Task RederiveLessonCourses(IEnumerable<LessonStub> lessons) {
            var written = 0;
            foreach (var lesson in lessons) {
                var stub = lesson.WebPage;
                // Skipped cases: no page, database-owned roots, and pages with no loaded row. Only
                // existing unmanaged rows are updated.
                if (stub is null || IsManaged(stub.ItemId) || !Models.TryGetValue(stub.ItemId, out var row))
                    continue;

                string column;
                try {
                    column = await stub.LessonCourseColumn(Context, lesson.ItemId);
                } catch (System.Exception ex) {
                    // A stored lesson with a SchemaJson naming a course kind the
                    // codebase no longer deserializes. The content files are
                    // authoritative, the value is derived, so this column cannot
                    // be fatal — but a silently missing root is invisible and
                    // impossible to triage, so the refusal is stated.
                    ZContexts.Warning(Log, ex, "[SCHEMA] {page} could not be derived from its stored lesson", stub.ItemId);
                    continue;
                }
                if (column is null)
                    continue;
                // Ordinal equality avoids marking unchanged rows dirty.
                if (string.Equals(column, row.SchemaJson, System.StringComparison.Ordinal))
                    continue;

                row.SchemaJson = column;
                written++;
            }
            if (written > 0)
                ZContexts.Information(Log, "[SCHEMA] {count} lesson root(s) re-derived from their stored lessons", written);

            // Saves even when written is zero.
            await Context.Data.SaveSeedAsync();
        }

        protected override async Task Exec() {
            SeedHealth.Reset(nameof(WebPageSeed));
            // load any shared diagrams
            var diagrams = await Context.QueryFor<Diagram>().Fetch(d => d.Notes).LoadDataModelsAsync();
            Diagrams = diagrams;

            // load any user hosted videos
            Videos = await Context.QueryFor<WebPageVideo>().LoadDataModelsAsync();

            // The database is the page catalogue too: a published page, an
            // unpublished one awaiting review, and a page that exists only as a
            // row (a withdrawn course) are all valid link targets, so a catalogue
            // built from the files alone refused to recognise its own database.
            var allPages = await Context.QueryFor<WebPageContent>().LoadDataModelsAsync();
            // Catalogue is assigned before base.Exec, because IsLinkSupported and GetStubs read it
            // during stub loading.
            Catalogue = allPages;
            // Only rows that are actual revision roots: legacy lesson-body batch
            // stubs matched by the id patterns are database children, not roots.
            ManagedPageIds = new HashSet<string>(
                allPages.Where(WebPageRevision.IsManaged).Select(p => p.Id),
                System.StringComparer.Ordinal);
            if (ManagedPageIds.Count > 0)
                ZContexts.Information(Log, "[WEB] {count} page(s) are database-owned; the content files do not write them", ManagedPageIds.Count);

            // load our page relateds
            try {
                await base.Exec();

                // After the content save: the switch sweep removes rows this
                // very save added if it runs while they are still pending.
                await QueueUnpublishedFilePages();
            } catch (System.Exception ex) {
                // "continued after an earlier error" is not evidence: the pass
                // never separated the presentation failure from the link failures
                // it caused (seed-repair.md S3). Report it, and count the
                // relationship work it skipped as a metric.
                SeedHealth.Report(nameof(WebPageSeed), null, ex);
                // Names the first stub whose id has no saved model, giving the failure line an
                // entity to point at.
                ReportSkippedRelationships(Stubs.Select(s => s.ItemId), Models.Keys);
                ZMetrics.IncrementMetric(Context, RelationshipsSkippedMetric, Stubs.Count);
                throw;
            }

            // Only this seed's editing sources are reconciled against the files;
            // database-owned pages keep whatever they already hold.
            var unmanaged = Stubs.Where(s => !IsManaged(s.ItemId)).ToList();

            // Load every page's relateds in bounded batches. The filter is an
            // InExpression, which the provider expands to a parameter per key, so
            // one query over the whole catalogue would bind an unbounded number.
            var relatedMap = (await LoadRelatedsForPages(Context, unmanaged.Select(s => s.ItemId).ToList()))
                .ToLookup(r => r.PageId, System.StringComparer.Ordinal);
            foreach (var stub in unmanaged)
                stub.AttachRelateds(relatedMap[stub.ItemId]);

            var stale = new List<WebPageRelated>();
            foreach (var stub in unmanaged) {
                foreach (var path in stub.Relationships.Keys) {
                    // FindPage throws for an unknown target, which aborts the pass before any
                    // removal.
                    var relStubs = stub.Relationships[path].Select(FindPage).ToArray();
                    await stub.SetRelateds(Context, path, relStubs);
                }
                stale.AddRange(stub.GetStaleRelateds());
                // DbData markdown is written back to the page's _article.md file.
                if (stub.DbData != null)
                    await System.IO.File.WriteAllTextAsync(
                        System.IO.Path.Combine(stub.GetWebPageAssetDir(Context), "_article.md"),
                        stub.DbData.Markdown);
            }

            // Extra pages are published, unmanaged rows with no file. Unpublished rows are kept
            // because lessons may still refer to them.
            var extraPages = allPages.Where(m =>
                !IsManaged(m.Id) &&
                // Unpublished pages are not part of the files yet are required for
                // the lessons that refer to them
                (m.PublishedAt.HasValue && Stubs.All(s => s.ItemId != m.Id))).ToArray();

            await CommitSeedWrites(stale, extraPages);
        }

        /// <summary>
        /// Write the reconciled seed graph, then clean the removal sets. The first
        /// save is conditional: its own failure can only have been a concurrency
        /// conflict, which must propagate rather than be retried into a
        /// last-writer-wins overwrite. The removals after it carry their own
        /// discard-and-recompute retry.
        /// </summary>
        internal async Task CommitSeedWrites(List<WebPageRelated> stale, IReadOnlyCollection<WebPageContent> extraPages) {
            // Saves only when something is pending. Per the summary, a failure here is not
            // retried.
            if (Context.Data.HasChanges)
                await Context.Data.SaveSeedAsync();
            // The removals run after the main save. Each one goes through RemoveAndSaveSeed, which
            // runs its own save and retry.
            await RemoveStaleRelateds(stale);
            await RemoveWithdrawnPages();
            await RemoveExtraPages(extraPages);
            SeedHealth.ReportSeedsWrote();
        }

        /// <summary>
        /// Remove the rows an operator retired, with the page's remaining
        /// relateds. Only these exact paths; nothing else in the seed pass
        /// removes content.
        /// </summary>
        internal async Task RemoveWithdrawnPages() {
            await RemoveAndSaveSeed(
                // A replay after a conflicted save reloads now-detached graph
                // objects; it skips them instead of announcing their removal,
                // and the save converges on whatever is truly absent.
                async attempt => (await Context.QueryFor<WebPageContent>().FilterKeyIn("Id", WithdrawnPageIds)
                    .Fetch(p => p.Sections).ThenFetch(s => s.Actions)
                    .Fetch(p => p.Publications)
                    .LoadDataModelsAsync())
                    .SelectMany(WebPageRevision.DeleteGraph)
                    .Where(o => !(Context.Data.GetEntityState(o) is ZDataChangeType.Deleted)).ToArray(),
                rows => {
                    ZContexts.Warning(Log, "[WEB] retiring operator-withdrawn twelve-bar-blues graph: {count} rows", rows.Length);
                });
            // Withdrawn ids are dropped from Catalogue so later link checks in the same pass no
            // longer accept them.
            if (Catalogue is not null)
                Catalogue = Catalogue.Where(p => !WithdrawnPageIds.Contains(p.Id)).ToArray();
        }

        private static void RequireCompleteWithdrawal(int count) {
            // Throws when the count exceeds 1,000 rows.
            if (count > WithdrawalBatchLimit)
                throw new System.InvalidOperationException(
                    "Withdrawn course exceeds its bounded retirement batch; refusing partial deletion.");
        }

        internal Task RemoveExtraPages(IReadOnlyCollection<WebPageContent> extraPages) {
            if (extraPages.Count == 0)
                return Task.CompletedTask;
            // The set is captured before the save. A competing seed may remove a
            // row first, and re-attaching the captured instance would announce
            // its removal again and keep the Deleted state the next save replays.
            // Under that race a reload reports Deleted rows, which are absent.
            var ids = extraPages.Select(m => m.Id).Distinct(System.StringComparer.Ordinal).ToArray();
            return RemoveAndSaveSeed(
                async attempt => attempt == 1
                    ? extraPages.ToArray()
                    : (await Context.QueryFor<WebPageContent>().FilterKeyIn("Id", ids)
                        .LoadDataModelsAsync()).ToArray(),
                remove => ZContexts.Warning(Log, "[WEB] extra pages: {pages}", remove.Select(m => m.Id)));
        }

        // Verification seam: the repository round trips of one queue chunk save.
        internal System.Func<Task> BeforeQueueSaveForTests { get; set; }

        /// <summary>
        /// Related rows for a bounded set of pages, in PageId ascending primary-key
        /// order (the declared ModelParameter primary key is PageId, OtherId) so the
        /// cursor is stable. Keyset-paginates: each page takes rows strictly after
        /// the last row seen, so every catalogue member's rows load while no single
        /// round trip binds more than <paramref name="pageSize"/> keys in its IN
        /// filter. Callers group the result by PageId.
        /// </summary>
        internal static async Task<List<WebPageRelated>> LoadRelatedsForPages(IZContext context,
            IReadOnlyList<string> pageIds, int pageSize = RelatedLoadPageSize) {
            var all = new List<WebPageRelated>();
            // A non-positive pageSize returns empty instead of looping forever on Limit(0).
            if (pageIds.Count == 0 || pageSize < 1)
                return all;
            // Duplicate ids are removed so the IN filter binds each key once.
            var ids = pageIds.Distinct(System.StringComparer.Ordinal).ToArray();
            for (var offset = 0; offset < ids.Length; offset += pageSize) {
                var keys = ids.Skip(offset).Take(pageSize).ToArray();
                string afterPageId = null;
                string afterOtherId = null;
                // Each page is a fresh, bounded query that ends at the last returned
                // row. Holding one query's runtime open across every page would
                // hydrate the entire relational graph into one change tracker and
                // publish nothing when the filter is wrong.
                while (true) {
                    var page = await TakeRelatedPage(context, keys, afterPageId, afterOtherId, pageSize);
                    if (page.Count == 0)
                        break;
                    all.AddRange(page);
                    // A short batch means the keyset is exhausted, which saves one empty round trip. A
                    // batch that is exactly full falls through to one more query, and that query
                    // returns zero rows.
                    if (page.Count < pageSize)
                        break;
                    var last = page[page.Count - 1];
                    afterPageId = last.PageId;
                    afterOtherId = last.OtherId;
                }
            }
            return all;
        }

        internal static async Task<List<WebPageRelated>> TakeRelatedPage(IZContext context, string[] pageIds,
            string afterPageId, string afterOtherId, int pageSize) =>
            await OrderRelateds(RelatedsAfterCursor(context.QueryFor<WebPageRelated>().FilterKeyIn("PageId", pageIds),
                    afterPageId, afterOtherId))
                .Limit(pageSize).LoadDataModelsAsync();

        // Strictly after the last row seen, so no page overlaps or replays.
        internal static IZQueryable<WebPageRelated> RelatedsAfterCursor(IZQueryable<WebPageRelated> q,
            string afterPageId, string afterOtherId) {
            // The first batch has no cursor, so the query is returned unfiltered.
            if (string.IsNullOrEmpty(afterPageId) && string.IsNullOrEmpty(afterOtherId))
                return q;
            var pageId = afterPageId ?? "";
            var otherId = afterOtherId ?? "";
            // Keyset condition over the (PageId, OtherId) order. With a last row of ("a", "x"),
            // the next batch takes ("a", "y") and ("b", anything) but never ("a", "x") again.
            // string.Compare here must agree with the database collation used by OrderRelateds, or
            // rows can be skipped or repeated.
            return q.Filter(r => string.Compare(r.PageId, pageId) > 0 ||
                    (r.PageId == pageId && string.Compare(r.OtherId, otherId) > 0));
        }

        internal static IZQueryable<WebPageRelated> OrderRelateds(IZQueryable<WebPageRelated> q) =>
            new ZQueryable<WebPageRelated>(q.QueryProvider,
                System.Linq.Queryable.OrderBy(q, r => r.PageId).ThenBy(r => r.OtherId));

        internal Task RemoveStaleRelateds(List<WebPageRelated> stale) {
            if (!stale.Any())
                return Task.CompletedTask;

            // Computed once: it is the verdict this seed INTENDS for these
            // pages. A retry may only remove what is still present AND still
            // not intended; a competing seed may already have written exactly
            // the row this pass removed, and that write must survive.
            var intended = new HashSet<string>(stale.Select(RowKey), System.StringComparer.Ordinal);
            var pageIds = stale.Select(r => r.PageId).Distinct(System.StringComparer.Ordinal).ToList();

            return RemoveAndSaveSeed(
                async attempt => (await LoadRelatedsForPages(Context, pageIds))
                    .Where(r => intended.Contains(RowKey(r))).ToArray(),
                // A competing seed (the concurrent shard reconcile) may already
                // have removed the same relateds; convergence means a later
                // attempt finds none rather than failing on rows already gone.
                remove => ZContexts.Warning(Log, "[WEB] {count} related row(s) their page no longer names: {rows}",
                    remove.Length, remove.Select(r => $"{r.PageId} -> {r.OtherId}")));
        }

        /// <summary>
        /// Load the rows still present that match <paramref name="present"/>, remove
        /// them, and save them as seed state. This is the single path through which
        /// the seed deletes graph rows, and must be the only one: removing "whatever
        /// this seed's files imply" is what the removal tables exist to forbid, and a
        /// second delete path is how constraint explosions are declared safe.
        /// </summary>
        private async Task RemoveAndSaveSeed<T>(System.Func<int, Task<T[]>> present, System.Action<T[]> log)
                where T : DataObject {
            // Starts at 1 and is compared with RelatedDeleteMaxAttempts in the catch filter, so
            // there are at most 4 saves. The final failure propagates because the filter is false
            // for it.
            int attempt = 1;
            while (true) {
                // The set to remove is recomputed on every attempt, so a retry deletes only rows
                // still present. The callback receives the attempt number so it can reuse a
                // captured set on the first try only.
                var remove = await present(attempt);
                if (remove.Length == 0)
                    return;

                log(remove);
                // Rows are marked for removal and then saved under the try below. On a lost-delete
                // conflict the pending changes are rolled back before the next attempt recomputes.
                await Context.Data.RemoveAsync(remove);

                try {
                    await Context.Data.SaveSeedAsync();
                    // Converged: this attempt's deletes found their rows
                    // present. A delete that names rows already absent is
                    // matched by no connection and runs with no database
                    // effect, so it raises no error and there is nothing
                    // here to inspect.
                    return;
                } catch (System.Exception ex) when (attempt < RelatedDeleteMaxAttempts && IsAbsentDeleteConcurrency(ex)) {
                    // ZDataUpdateRows bounds the concurrency retry to one
                    // attempt, so a competing shard seed's concurrent delete
                    // must be absorbed here: discard, recompute what is still
                    // present, and save again.
                    if (Context.Data.HasChanges)
                        Context.Data.Rollback();
                    // Not IZeroUpdateRows — the type is internal to IZ.Core,
                    // so the marker is matched by name on the thrown object.
                    attempt++;
                }
            }
        }

        // Providers emit their concurrency exceptions under different type
        // names ("DbUpdateConcurrencyException", MySqlConnector's
        // "MySqlDbUpdateConcurrencyException"), so the marker is matched
        // as a substring of the exception type's name.
        internal static bool IsAbsentDeleteConcurrency(System.Exception e) {
            // Walks the whole InnerException chain, because a provider may wrap its concurrency
            // exception. The match holds only when every reported entry was in the Deleted state.
            // An exception exposing no Entries, or one with zero entries, is not treated as a lost
            // delete, so an update conflict is never retried here.
            for (var inner = e; inner != null; inner = inner.InnerException) {
                if (inner.GetType().Name.IndexOf("DbUpdateConcurrency", System.StringComparison.Ordinal) < 0)
                    continue;
                var entries = inner.GetType().GetProperty("Entries")?.GetValue(inner) as System.Collections.IEnumerable;
                if (entries is null)
                    return false;
                var any = false;
                foreach (var entry in entries) {
                    // Any entry that is not a delete makes the conflict something other than a row
                    // already removed, so the whole exception is refused.
                    if (entry?.GetType().GetProperty("State")?.GetValue(entry)?.ToString() != "Deleted")
                        return false;
                    any = true;
                }
                return any;
            }
            return false;
        }

        // Exactly the key the shard indexes on. Extra components here would let a
        // row the DB still instantiates validate as removable.
        internal static string RowKey(WebPageRelated row) => row.PageId + "\n" + row.OtherId;

        // -------------------------------------------------------------------
        // Unpublished file pages into the review queue (markdown-authoring.md)
        // -------------------------------------------------------------------

        /// <summary>
        /// <para>
        /// A page the files say is unpublished, with no review queue, gets one:
        /// a submitted draft over an imported revision of the page.
        /// </para>
        /// <para>
        /// A page that already holds a draft of any state is left alone, whatever
        /// the file says — a publish reverts by writing the file back, and the
        /// file is what still calls the page unpublished after the revert.
        /// </para>
        /// </summary>
        internal async Task QueueUnpublishedFilePages() {
            var candidates = UnpublishedQueueCandidates();

            // Each chunk is one bounded transaction: bad pages are skipped within
            // the chunk, and a concurrent queue insert rolls back only that chunk
            // and is recomputed, rather than discarding work from hundreds of
            // already-opened pages. The chunk bound keeps every IN filter well
            // inside the provider's parameter limit.
            for (var offset = 0; offset < candidates.Count; offset += UnpublishedQueueChunkSize) {
                // Chunks are 100 stubs; the last one holds the remainder. For example, 250
                // candidates become 100, 100 and 50.
                var count = System.Math.Min(UnpublishedQueueChunkSize, candidates.Count - offset);
                await SaveUnpublishedChunk(candidates.GetRange(offset, count));
            }
        }

        /// <summary>
        /// Every file page that holds no publication, in the files or in its row,
        /// and no pending redirect, and is neither database-owned nor a legal page.
        /// </summary>
        private List<WebPageContentStub> UnpublishedQueueCandidates() => Stubs.Where(stub => {
            // Excluded cases: anything published or redirected, database-owned, or legal. A page
            // is also excluded when its catalogue row records a publication, even if the file does
            // not.
            if (stub.PublishedAt.HasValue || !string.IsNullOrWhiteSpace(stub.RedirectToPath) ||
                IsManaged(stub.ItemId) || PageAudit.IsLegal(stub.ItemId))
                return false;
            return (Catalogue?.FirstOrDefault(page => page.Id == stub.ItemId))?.PublishedAt is null;
        }).ToList();

        /// <summary>One chunk's converging transaction: plan, save, retry the plan on a race.</summary>
        private async Task SaveUnpublishedChunk(List<WebPageContentStub> chunk) {
            /*
             A concurrent initializer committed a queue or revision for one of
             these pages after this plan was computed, which the unique
             constraints refuse. Re-plan within a small fixed bound: the messages
             using an EF-specific type name (DbUpdateConcurrencyException,
             MySqlDbUpdateConcurrencyException) are not all
             IZeroUpdateRows-derived, and the competing row may only become
             visible on a fresh read of the provider.
            */
            for (var attempt = 1; attempt <= UnpublishedQueueSaveAttempts; attempt++) {
                // Re-planned on every attempt, so rows a competing writer committed are read back
                // and not inserted again.
                var pending = await PlanUnpublishedChunk(chunk);
                if (pending.Count is 0)
                    return;

                // The test seam runs only before the first save.
                if (attempt is 1 && BeforeQueueSaveForTests is not null)
                    await BeforeQueueSaveForTests();
                await Context.Data.AddAsync(pending.ToArray());
                try {
                    await Context.Data.SaveAsync();

                    var opened = pending.Count(row => row is WebPageDraft);
                    if (opened > 0)
                        ZContexts.Information(Log, "[WEB] opened {count} submitted draft(s) for never-published file pages", opened);
                    return;
                } catch (System.Exception e) when (attempt < UnpublishedQueueSaveAttempts && IsQueueKeyConflict(e)) {
                    if (Context.Data.HasChanges)
                        Context.Data.Rollback();
                    ZContexts.Warning(Log, "[WEB] unpublished queue lost an insert race; keeping the other replica's rows ({pages})",
                        string.Join(", ", chunk.Select(stub => stub.ItemId)));
                }
            }
            // Reached only if every attempt planned rows and lost the race.
            throw new System.InvalidOperationException("The unpublished review queue did not converge after repeated duplicate-key conflicts.");
        }

        /// <summary>Build the not-yet-queued rows of one chunk, reading what is already present.</summary>
        private async Task<List<DataObject>> PlanUnpublishedChunk(List<WebPageContentStub> chunk) {
            var ids = chunk.Select(stub => stub.ItemId).ToArray();

            /*
             Read what is already there, per kind: a competing writer may have
             added queue rows only, revision rows only, or both since the last
             retry. The chunk's snapshot revisions load its composed documents,
             never the live graph, so a page's whole chain is never loaded into
             this write context (markdown-authoring.md §4.5, D9).
            */
            var existingDrafts = await Context.QueryFor<WebPageDraft>().FilterKeyIn("PageId", ids)
                .LoadDataModelsAsync();
            var drafted = new HashSet<string>(existingDrafts.Select(draft => draft.PageId), System.StringComparer.Ordinal);
            // Pages already holding a draft in any state are left alone.
            var needed = chunk.Where(stub => !drafted.Contains(stub.ItemId)).ToList();
            if (needed.Count is 0)
                return new List<DataObject>();

            // The latest revision uses the same (CreatedAt, Id) order as
            // WebPageRevisions.LatestPerPage, so a migrated page with several
            // history rows is classified and reported against its actual latest.
            var byPage = (await Context.QueryFor<WebPageRevision>()
                .FilterKeyIn("PageId", needed.Select(stub => stub.ItemId).ToArray())
                .LoadDataModelsAsync()).ToLookup(revision => revision.PageId, System.StringComparer.Ordinal);
            var pending = new List<DataObject>();
            foreach (var stub in needed) {
                // Falls back to the catalogue row when this pass loaded no model for the page.
                if (!Models.TryGetValue(stub.ItemId, out var page))
                    page = Catalogue?.FirstOrDefault(row => row.Id == stub.ItemId);
                if (page is null) {
                    ZContexts.Warning(Log, "[WEB] {page} is unpublished in the files but has no row; no draft was opened", stub.ItemId);
                    SeedHealth.Report(nameof(WebPageSeed), stub.ItemId, "unpublished file has no page row");
                    continue;
                }

                var existing = byPage[stub.ItemId];
                // Orders by CreatedAt, then Id descending, so timestamp ties resolve
                // deterministically.
                var latest = existing.OrderByDescending(revision => revision.CreatedAt).ThenByDescending(revision => revision.Id).FirstOrDefault();
                if (latest is null) {
                    // Compose this page's documents only now, never across the
                    // whole catalogue or with a Load(...) export tree in play.
                    var document = ComposeUnpublishedDocument(stub, page);
                    var payload = document.Serialize();
                    // An invalid payload skips only this page. The rest of the chunk still queues.
                    var problem = document.Validate(payload);
                    if (problem is not null) {
                        ZContexts.Warning(Log, "[WEB] {page} cannot enter the review queue: {problem}", page.Id, problem);
                        SeedHealth.Report(nameof(WebPageSeed), page.Id, problem);
                        continue;
                    }

                    // No revision exists, so this queue was never submitted:
                    // write its snapshot and record what was submitted.
                    latest = Context.CreateModelId<WebPageRevision>();
                    latest.PageId = page.Id;
                    latest.SchemaVersion = document.SchemaVersion;
                    latest.Payload = payload;
                    latest.Digest = WebPageDocument.ComputeDigest(payload);
                    latest.SourceKind = WebPageRevisionSource.Import;
                    latest.ActorId = "system:seed";
                    latest.OperationId = "import:unpublished:v1";
                    latest.CreatedAt = ZEnv.Now;
                    // The revision is added before its draft so that CurrentRevisionId refers to a
                    // row inserted in the same save.
                    pending.Add(latest);
                } else
                    ReportUnpublishedQueuePayloadDrift(stub, page, existing);

                pending.Add(new WebPageDraft {
                    Context = Context,
                    PageId = stub.ItemId,
                    OwnerId = "system:seed",
                    State = WebPageDraftState.Submitted,
                    EditSequence = 1,
                    SubmittedSequence = 1,
                    SubmittedAt = ZEnv.Now,
                    CreatedAt = ZEnv.Now,
                    CurrentRevisionId = latest.Id
                });
            }
            return pending;
        }

        private WebPageDocument ComposeUnpublishedDocument(WebPageContentStub stub, WebPageContent page) {
            var document = WebPageDocument.Compose(Context, page);
            // The composed relationships are replaced with the file's declared ones, with leading
            // slashes trimmed to match page ids.
            document.Relationships.Clear();
            foreach (var (heading, paths) in stub.Relationships) {
                foreach (var path in paths)
                    document.Relationships.Add(new WebPageDocumentRelated {
                        Context = Context,
                        Heading = heading,
                        OtherId = path.TrimStart('/')
                    });
            }
            return document;
        }

        private void ReportUnpublishedQueuePayloadDrift(WebPageContentStub stub, WebPageContent page, IEnumerable<WebPageRevision> revisions) {
            // Only revisions this seed wrote, identified by actor and operation id, are checked.
            // Edits made by anyone else never report drift.
            var revision = revisions.FirstOrDefault(revision =>
                revision.ActorId is "system:seed" && revision.OperationId is "import:unpublished:v1");
            if (revision is null)
                return;
            var expected = WebPageDocument.ComputeDigest(ComposeUnpublishedDocument(stub, page).Serialize());
            if (revision.Digest == expected)
                return;

            ZContexts.Warning(Log, "[WEB] {page} changed since its unpublished-queue revision {revision} was written",
                page.Id, revision.Id);
            SeedHealth.Report(nameof(WebPageSeed), page.Id,
                "the page changed after its unpublished-queue revision was written");
        }

        internal static bool IsQueueKeyConflict(System.Exception exception) =>
            DataRepositoryBase.IsDuplicateKey(exception);

        // -------------------------------------------------------------------
        // Relationship-pass isolation (seed-repair.md S1)
        // -------------------------------------------------------------------

        /// <summary>
        /// A startup-health metric, additive and reset per pass.
        /// "Continued after an earlier error" was the prior, unmeasured shape
        /// of this decoupling; the metric makes the skipped relationship work
        /// enumerable. See <see cref="ZMetrics"/>.
        /// </summary>
        public static string RelationshipsSkippedMetric =>
            ZMetrics.SysGroup + ".seed.WebPageSeed.relationships_skipped";

        /// <summary>
        /// Count the pages whose relationship work a failed content save
        /// skipped, and attribute one page id so the failure line names an
        /// entity. Split out so the count is verifiable without the seed's
        /// providers.
        /// </summary>
        public static string SkippedRelationshipsMessage(int pages) =>
            $"relationship pass skipped for {pages} page(s)";

        public static void ReportSkippedRelationships(IEnumerable<string> pageIds, ICollection<string> seededIds) {
            var ids = pageIds.ToList();
            SeedHealth.Report(nameof(WebPageSeed),
                ids.FirstOrDefault(id => !seededIds.Contains(id)),
                SkippedRelationshipsMessage(ids.Count));
        }
    }
}
