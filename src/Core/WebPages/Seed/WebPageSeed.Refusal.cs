using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Seed {
    public partial class WebPageSeed {
        /// <summary>
        /// Reads the catalogue again before the first write. A page that became database-owned
        /// or was published since the pass took its snapshot was published by someone else while
        /// the files were read; writing the pass would overwrite it, so the pass is refused.
        /// </summary>
        private async Task RefusePagesPublishedDuringThePass() {
            var before = (Catalogue ?? System.Array.Empty<WebPageContent>())
                .ToDictionary(p => p.Id, System.StringComparer.Ordinal);
            var now = await Context.QueryFor<WebPageContent>(DataModelTracking.None).LoadDataModelsAsync();
            var published = now.Where(page => {
                before.TryGetValue(page.Id, out var snapshot);
                if (WebPageRevision.IsManaged(page) && !ManagedPageIds.Contains(page.Id))
                    return true;
                return page.PublishedAt.HasValue && snapshot != null && !snapshot.PublishedAt.HasValue;
            }).Select(page => page.Id).OrderBy(id => id, System.StringComparer.Ordinal).ToList();
            if (published.Count == 0)
                return;

            ZContexts.Warning(Log, "[WEB] {count} page(s) were published during the seed pass: {pages}",
                published.Count, published);
            SeedHealth.Report(nameof(WebPageSeed), published[0], "published during the seed pass; the pass wrote nothing");
            throw new System.InvalidOperationException(
                "Pages were published while the seed pass ran (" + string.Join(", ", published)
                + "); refusing to write the pass over them.");
        }
    }
}
