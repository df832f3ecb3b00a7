using IZ.Core.Contexts;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// The page a navigator shows: the link that opened it, the sitemap page it resolved to and
    /// the content on show.
    /// </summary>
    public class CurrentPage<TPage, TLink, TSitemap> : LogicBase
        where TPage : SitePage where TLink : DeepLink where TSitemap : Sitemap<TPage, TLink>
    {
        public CurrentPage(IZContext context, TLink deepLink, TSitemap sitemap) : base(context)
        {
            DeepLink = deepLink;
            Sitemap = sitemap;
            Page = deepLink == null ? null : sitemap?.GetPagePath<TPage>(deepLink.Path);
        }

        public TLink DeepLink { get; }

        public TSitemap Sitemap { get; }

        public TPage Page { get; }

        public string Path => DeepLink?.Path ?? Page?.Path;

        /// <summary>The content on show; the page itself until content is set.</summary>
        public ISiteContent Content { get; private set; }

        public string Title => (Content ?? Page)?.Title;

        /// <summary>Sets the content; true when it replaced different content.</summary>
        public bool SetContent(ISiteContent content, bool keepExisting)
        {
            if (keepExisting && Content != null) return false;
            var changed = !ReferenceEquals(Content, content);
            Content = content;
            return changed;
        }

        /// <summary>A page title with the name of what holds it: "Scales | Piano".</summary>
        public static string CreateTitle(string title, string suffix)
        {
            if (string.IsNullOrWhiteSpace(suffix)) return title;
            if (string.IsNullOrWhiteSpace(title)) return suffix;
            return title + " | " + suffix;
        }
    }
}
