/*
 * Builds the site map from a fixed array of top-level pages and keeps that array for keyword
 * lookups. WithRouteKeywords adds a route's keywords to the content keyword map only where no
 * content path already covers that route. GetPagePath sends Spanish locale-twin paths to their
 * English page, and falls back to the About page. GetSitemapPages first lists published, indexable
 * content pages, then adds indexable site pages whose canonical path no loaded content page uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Navigation;
using IZ.Core.Utils;
using Veldetro.Core.Files;
using Veldetro.Core.Sitemap.About;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Admin;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Sitemap.CreateMusic;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Sitemap.Helps;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Sitemap.Jams;
using Veldetro.Core.Sitemap.Lessons;
using Veldetro.Core.Sitemap.SheetMusic;
using Veldetro.Core.Sitemap.Synthesizers;
using Veldetro.Core.Sitemap.Tools;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.Sitemap
{
    public class TuneSitemap : Sitemap<TuneSitePage, TuneDeepLink>
    {
        /// <summary>Top-level routes (children via <c>TuneSitePage.SubPages</c>), in page order.</summary>
        private readonly TuneSitePage[] _roots;

        /// <inheritdoc />
        public TuneSitemap(ZApp app)
            : base(app, Array.Empty<TuneSitePage>())
        {
            // The pages are built here and not passed to the base constructor, because Context is
            // an instance member and C# does not allow it in a constructor initializer.
            var tunePages = new TuneSitePage[]
                {
                    new HomePage(Context),
                    new StartPage(Context),
                    new AuthPage(Context),
                    new AccountPage(Context),
                    new CreateMusicPage(Context),
                    new ExercisesPage(Context),
                    new LessonsPage(Context),
                    new SheetMusicPage(Context),
                    new JamPage(Context),
                    new InstallPage(Context),
                    new HelpPage(Context),
                    new AboutPage(Context),
                    new ContactPage(Context),
                    new ToolsPage(Context),
                    new SynthesizersPage(Context),
                    new AdminPage(Context),
                };
            // Holds only the top-level pages, in this order. Sub pages are never checked by
            // KeywordRoutes.
            _roots = tunePages;
            AddPages(tunePages);
        }

        /// <summary>The top-level routes that own their keywords.</summary>
        public IEnumerable<TuneSitePage> KeywordRoutes => _roots.Where(p => p.OwnsKeywords);

        /// <summary>
        /// Adds the keywords of the owning routes to the content keyword map, for paths
        /// that content does not already cover.
        /// </summary>
        public Dictionary<string, IReadOnlyList<string>> WithRouteKeywords(
            IReadOnlyDictionary<string, IReadOnlyList<string>> contentKeywords,
            IEnumerable<string> contentPaths)
        {
            // Works on a copy, so the caller's map is not changed, and content keywords always
            // take priority over route keywords.
            var result = contentKeywords.ToDictionary(p => p.Key, p => p.Value);
            // Paths are compared with slashes trimmed, so "/lessons/" and "lessons" count as the
            // same path. Keys of the keyword map count as covered paths too.
            var paths  = new HashSet<string>(contentPaths.Concat(contentKeywords.Keys)
                                                          .Select(p => p.Trim('/')));
            foreach (var page in KeywordRoutes)
            {
                var path = page.CanonicalPath.Trim('/');
                // Add returns false for a path that is already covered. A route therefore never
                // replaces content keywords, and if two routes share a path, the first one in
                // _roots order wins.
                if (paths.Add(path)) result[path] = page.Keywords;
            }
            return result;
        }

        /// <summary>
        /// Resolves Spanish locale-twin paths to their English page, falling back to the
        /// About page.
        /// </summary>
        public override T GetPagePath<T>(string path)
        {
            // Removes the query and fragment, trims slashes and lowercases. For example,
            // "/Foo/?x#y" becomes "foo".
            var literal = path.Split(new[] { '?', '#' })[0].Trim('/').ToLowerInvariant();
            // Non-Spanish paths pass the original, unnormalized path to the base lookup.
            if (!LocaleTwins.IsSpanish(literal)) return base.GetPagePath<T>(path);
            if (LocaleTwins.IsDeclaredSpanish(literal))
                return GetPage<AboutPage>() as T;

            var english = LocaleTwins.EnglishFor(literal);
            // If there is no English twin, or the base lookup finds no page for it, the About page
            // is returned.
            var page = english == null ? null : base.GetPagePath<T>(english);
            return page ?? (GetPage<AboutPage>() as T);
        }

        /// <summary>
        /// The published, indexable content pages, plus the indexable site pages whose
        /// paths no content page already covers.
        /// </summary>
        public override async Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
        {
            // Loads only published content, with each page's preview image file fetched in the
            // same query.
            var loaded = await DataModelLoader.LoadDataModelsAsync(context.QueryFor<WebPageContent>()
                    .FilterIsPublished()
                    .Fetch(wp => wp.PreviewImageFile));
            var pages = loaded.Where(wp => !wp.Redirects() && wp.IsIndexable).ToList();
            // Built from every loaded page, including redirecting and non-indexable ones. Its
            // Contains test is what each language switch is checked against.
            var published = new HashSet<string>(loaded.Select(p => p.Id), StringComparer.Ordinal);
            foreach (var page in pages)
                page.SetLanguageSwitch(page.GetLanguageSwitch(published.Contains));
            var result = pages.Cast<ISitemapPage>().ToList();

            // Also built from every loaded page. A site page is therefore left out even when the
            // content at its path was itself dropped as a redirect or as non-indexable.
            var paths = new HashSet<string>(loaded.Select(p => p.CanonicalPath.Trim('/')));
            foreach (var page in await base.GetSitemapPages(context))
            {
                // Only indexable TuneSitePage entries are kept. The Add call both checks the path
                // and records it, so when two base pages share a path, only the first is added.
                if (page is TuneSitePage tune && tune.IsIndexable && paths.Add(page.CanonicalPath.Trim('/')))
                    result.Add(page);
            }
            return result;
        }
    }
}
