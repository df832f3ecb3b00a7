/*
 * Declares the About section's top-level page, under its category and title.
 */
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap.About
{
    public class AboutPage : TuneSitePage
    {
        public AboutPage(IZContext context)
            : base(context, TuneSiteCategory.About, "About")
        {
        }
    }
}
