using System;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Utils;

namespace Veldetro.Core.Sitemap
{
    /// <summary>
    /// A link into the app: its category is the first part of the path, its page the sitemap
    /// page that answers for the path, and a fragment like <c>play-ID!</c> launches something on
    /// arrival.
    /// </summary>
    public class TuneDeepLink : DeepLink
    {
        private TuneSitePage _page;
        private bool _pageResolved;

        public TuneDeepLink(IZContext context, string path) : base(context, path)
        {
            if (Parts.Length == 0) Category = TuneSiteCategory.Home;
            else Category = TuneSitePage.ParseCategory<TuneSiteCategory>(Parts[0].Replace("-", " "), out var category)
                ? category
                : TuneSiteCategory.Unknown;
        }

        public static TuneDeepLink FromPath(IZContext context, string path) =>
            path == null ? null : new TuneDeepLink(context, path);

        public static TuneDeepLink FromCategory(IZContext context, TuneSiteCategory category, params string[] path) =>
            new TuneDeepLink(context, string.Join("/", new[] { category.ToKebabCase(true) }.Concat(path ?? Array.Empty<string>())));

        public TuneSiteCategory Category { get; }

        /// <summary>The sitemap page for the path, or null when none answers for it.</summary>
        public TuneSitePage Page
        {
            get
            {
                if (!_pageResolved)
                {
                    _page = (Context?.GetService<IZ.Core.Navigation.Sitemap>() as Sitemap<TuneSitePage, TuneDeepLink>)?.GetPagePath<TuneSitePage>(Path);
                    _pageResolved = true;
                }
                return _page;
            }
        }

        /// <summary>A fragment ending in '!' asks the page to act on arrival.</summary>
        public bool ShouldLaunch => Hash != null && Hash.EndsWith("!", StringComparison.Ordinal);

        public string PlayableId => ActionId("play-");

        public string ListenableId => ActionId("listen-");

        public string WatchableId => ActionId("watch-");

        private string ActionId(string prefix)
        {
            var action = Hash?.TrimEnd('!');
            return action != null && action.StartsWith(prefix, StringComparison.Ordinal) && action.Length > prefix.Length
                ? action.Substring(prefix.Length)
                : null;
        }

        /// <summary>True for a URL with a scheme and host, such as https://example.org/a.</summary>
        public static bool IsAbsolute(string url) =>
            Uri.TryCreate(url, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host);

        /// <summary>
        /// Where an absolute or non-web action url opens: a page of the app's own origin is
        /// re-rooted on the web host (its path taken after the app's mount point, if any); other
        /// hosts and non-web addresses open as they stand.
        /// </summary>
        public static string ToDestination(IZContext context, string url, string webHost)
        {
            if (string.IsNullOrWhiteSpace(webHost) || IsExternalOrNonWebScheme(url) || !IsAbsolute(url)) return url;
            var uri = new Uri(url);
            var appUrl = context?.App?.Url?.TrimEnd('/');
            string rest = null;
            if (!string.IsNullOrEmpty(appUrl) && url.StartsWith(appUrl + "/", StringComparison.OrdinalIgnoreCase))
                rest = url.Substring(appUrl.Length);
            else if (SameHost(uri, appUrl) || SameHost(uri, webHost))
                rest = uri.PathAndQuery + uri.Fragment;
            return rest == null ? url : webHost.TrimEnd('/') + rest;
        }

        private static bool SameHost(Uri uri, string other) =>
            Uri.TryCreate(other, UriKind.Absolute, out var o) &&
            string.Equals(uri.Host, o.Host, StringComparison.OrdinalIgnoreCase) && uri.Port == o.Port;

        /// <summary>True for mailto:, tel: and other addresses that are not http(s) pages.</summary>
        public static bool IsExternalOrNonWebScheme(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return false;
            var colon = url.IndexOf(':');
            if (colon <= 0 || url.IndexOf('/') is var slash && slash >= 0 && slash < colon) return false;
            var scheme = url.Substring(0, colon);
            return scheme.All(c => char.IsLetterOrDigit(c) || c is '+' or '-' or '.')
                   && !scheme.Equals("http", StringComparison.OrdinalIgnoreCase)
                   && !scheme.Equals("https", StringComparison.OrdinalIgnoreCase);
        }
    }
}
