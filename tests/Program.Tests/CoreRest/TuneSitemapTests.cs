/*
 * Checks that TuneSitemap resolves a path to its page type. It ignores a leading or trailing
 * slash, the query and the case of the "es" prefix, and it routes Spanish paths to the same page
 * types as their English twins.
 */
using IZ.Core;
using IZ.Core.Utils;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.About;
using Veldetro.Core.Sitemap.Helps;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Sitemap.SheetMusic;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class TuneSitemapTests
    {
        /// <summary>
        /// The smallest ZApp the sitemap constructor accepts, set to the test environment.
        /// </summary>
        private sealed class SiteApp : ZApp
        {
            public SiteApp() : base("Test", "site.test", null, ZEnvironment.Test, null)
            {
            }
        }

        [Fact]
        public void RoutesAPathAndItsSpanishTwin()
        {
            var sitemap = new TuneSitemap(new SiteApp());
            Assert.IsType<HelpPage>(sitemap.GetPagePath<TuneSitePage>("/help/hardware?x=1"));
            // The empty path is the home page.
            Assert.IsType<HomePage>(sitemap.GetPagePath<TuneSitePage>(""));
            Assert.IsType<SheetMusicPage>(sitemap.GetPagePath<TuneSitePage>("es/escalas-de-piano"));
            Assert.IsType<AboutPage>(sitemap.GetPagePath<TuneSitePage>("/ES/teoria/analisis-con-numeros-romanos/"));
            // A Spanish path with no English twin still resolves, to AboutPage.
            Assert.IsType<AboutPage>(sitemap.GetPagePath<TuneSitePage>("es/sin-gemelo"));
        }
    }
}
