/*
 * Defines the site map's contact page by passing the shared context, the Contact category, the
 * title "Contact" and a fixed description to the base constructor.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap
{
    public class ContactPage : TuneSitePage
    {
        public ContactPage(IZContext context)
            : base(
                context,
                TuneSiteCategory.Contact,
                "Contact",
                description: "Send the Calrotec team a bug, a question or an idea. Each message becomes a numbered ticket, and the reply comes back to your email.")
        {
        }
    }
}
