using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// The sitemap of one site: its top-level pages in order, each answering for the paths
    /// under it.
    /// </summary>
    public class Sitemap<TPage, TLink> : Sitemap where TPage : SitePage where TLink : DeepLink
    {
        private readonly List<TPage> _pages = new List<TPage>();

        public Sitemap(ZApp app, TPage[] pages) : base(app)
        {
            AddPages(pages);
        }

        public IReadOnlyList<TPage> Pages => _pages;

        protected void AddPages(params TPage[] pages)
        {
            foreach (var page in pages)
                if (!_pages.Contains(page))
                    _pages.Add(page);
        }

        /// <summary>The first page of that type; throws when the sitemap has none.</summary>
        public T GetPage<T>() where T : TPage =>
            _pages.OfType<T>().FirstOrDefault() ?? throw new KeyNotFoundException("No page " + typeof(T).Name + " in the sitemap");

        /// <summary>
        /// The first page, in page order, that matches the path (query and fragment ignored), as
        /// a T, or null.
        /// </summary>
        public virtual T GetPagePath<T>(string path) where T : class
        {
            var route = (path ?? "").Split('?', '#')[0].Trim('/');
            return _pages.FirstOrDefault(p => p.MatchesPath(route)) as T;
        }

        public override ISitePage GetSitePage(string path) => GetPagePath<TPage>(path);

        public override async Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
        {
            var result = new List<ISitemapPage>();
            foreach (var page in _pages)
                result.AddRange(await page.GetSitemapPages(context));
            return result;
        }
    }
}
