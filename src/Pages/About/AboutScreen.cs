/*
 * Screen for the About page; its page is whatever the sitemap returns when asked for the About
 * page type.
 */
using IZ.Core.Utils;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.About;
using Veldetro.Core.Sitemap.Account;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.About
{
    public class AboutScreen : WebPageScreen
    {
    
        public override TuneSitePage Page => Tune.Sitemap.GetPage<AboutPage>();
    }
}
