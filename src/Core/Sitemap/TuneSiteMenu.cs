/*
 * Holds the fixed list of site menu rows, each with a title, a path and flag bits. GetSiteItems
 * filters that list: admin-only rows are always dropped, and rows that need WebGL are dropped when
 * unitySupported is false. Each row builds its href by putting a slash in front of its path.
 */
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Sitemap
{
    /// <summary>One row of the site menu. <see cref="Path"/> has no leading
    /// slash; the href is derived from it.</summary>
    public sealed class TuneSiteMenuItem
    {
        public TuneSiteMenuItem(string title, string path, TuneSiteMenuFlags flags = TuneSiteMenuFlags.None)
        {
            Title = title;
            Path = path;
            Flags = flags;
        }

        public string Title { get; }
        public string Path { get; }
        public TuneSiteMenuFlags Flags { get; }

        /// <summary>
        /// Tests a single bit, so a row can carry both RequiresWebGl and AdminOnly and each
        /// property still reads its own flag.
        /// </summary>
        public bool RequiresWebGl => (Flags & TuneSiteMenuFlags.RequiresWebGl) != 0;

        /// <summary>Shown to signed-in admins only.</summary>
        public bool IsAdminOnly => (Flags & TuneSiteMenuFlags.AdminOnly) != 0;

        /// <summary>
        /// For example, "sheet-music" becomes "/sheet-music". A path that already starts with a
        /// slash would get two.
        /// </summary>
        public string Href => "/" + Path;

        public override string ToString() => Title + " (" + Href + ")";
    }

    public static class TuneSiteMenu
    {
        /// <summary>
        /// The list order is the display order, and GetSiteItems keeps it. With unitySupported
        /// false, the result is Tools, Install App, About and Help.
        /// </summary>
        public static readonly IReadOnlyList<TuneSiteMenuItem> Items = new List<TuneSiteMenuItem>
        {
            new TuneSiteMenuItem("Lessons",     "lessons",     TuneSiteMenuFlags.RequiresWebGl),
            new TuneSiteMenuItem("Exercises",   "exercises",   TuneSiteMenuFlags.RequiresWebGl),
            new TuneSiteMenuItem("Sheet Music", "sheet-music", TuneSiteMenuFlags.RequiresWebGl),
            new TuneSiteMenuItem("Tools",       "tools"),
            new TuneSiteMenuItem("Install App", "install"),
            new TuneSiteMenuItem("About",       "about"),
            new TuneSiteMenuItem("Help",        "help"),
            new TuneSiteMenuItem("Admin",       "admin",       TuneSiteMenuFlags.AdminOnly),
        };

        /// <summary>The rows the current capabilities show. Admin is never here.</summary>
        public static List<TuneSiteMenuItem> GetSiteItems(bool unitySupported) =>
            Items.Where(i => !i.IsAdminOnly && (unitySupported || !i.RequiresWebGl)).ToList();
    }
}
