using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// The site's routes, registered as a service so any context can resolve a path to its page.
    /// </summary>
    public abstract class Sitemap : LogicBase
    {
        protected Sitemap(ZApp app) : base(new ZContext(app.ServiceProvider, app.Log))
        {
            App = app;
        }

        public ZApp App { get; }

        /// <summary>The page a path belongs to, or null.</summary>
        public abstract ISitePage GetSitePage(string path);

        /// <summary>Every page the sitemap file lists.</summary>
        public abstract Task<List<ISitemapPage>> GetSitemapPages(IZContext context);
    }
}
