using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Jams;

// The jam landing page: playing piano together online through the desktop app.
public class JamPage : TuneSitePage
{
    /// <summary>
    /// Sets the category, title, keywords, description and search alias for the jam landing page.
    /// </summary>
    public JamPage(IZContext context) : base(context, TuneSiteCategory.Jam, "Play piano together online",
        keywords: new[] { ":verb", ":code" },
        description: "Play piano with a friend through the Chordzy desktop app. Host a jam, share a code, and hear each other's notes. Check account and connection needs.")
    {
    }
}
