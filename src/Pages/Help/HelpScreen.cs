/*
 * Web-backed screen that resolves its page to the sitemap's help page.
 */
using IZ.Core.Navigation;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Helps;

namespace Pages.Help
{
    public class HelpScreen : WebPageScreen
    {
        public override TuneSitePage Page => Tune.Sitemap.GetPage<HelpPage>();
    }
}
