using IZ.Client;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core.Clients
{
    /// <summary>
    /// The page the navigator shows, which reports itself as a page view.
    /// </summary>
    public class TuneCurrentPage : CurrentPage<TuneSitePage, TuneDeepLink, TuneSitemap>
    {
        public TuneCurrentPage(IZContext context, TuneDeepLink deepLink, TuneSitemap sitemap) : base(context, deepLink, sitemap)
        {
        }

        /// <summary>The page's full address and its title, as analytics records a view.</summary>
        public (string, string) GaPage => (Context.App?.Url + "/" + Path, Title);

        public void SendPageView()
        {
            (Context.Root as ClientContext)?.PageViews.View(Path, Title);
        }
    }
}
