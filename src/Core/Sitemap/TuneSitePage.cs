using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Utils;

namespace Veldetro.Core.Sitemap
{
    /// <summary>
    /// Sitemap-only route metadata — no DB, no render/model functions.
    /// </summary>
    public class TuneSitePage : SitePage
    {
        /// <summary>Full deep link from the sitemap root, e.g. <c>GetTuneDeepLink("create-music","play")</c>.</summary>
        public TuneDeepLink GetTuneDeepLink(params string[] path)
        {
            // The deep link is built from this page's Category, not from CanonicalPath.
            return TuneDeepLink.FromCategory(Context, Category, path);
        }

        /// <summary>
        /// <c>SitePage</c> has no <c>TDeepLink</c>; cast <c>GetDeepLink(path)</c> to
        /// <c>TuneDeepLink</c>, or use <see cref="GetTuneDeepLink"/>.
        /// </summary>
        public override DeepLink GetDeepLink(params string[] paths)
        {
            // Every deep link from a tune page is a TuneDeepLink, so callers can cast the result.
            return GetTuneDeepLink(paths);
        }

        /// <summary>
        /// The canonical path is the kebab-cased category, plus pageParams joined with "/" when any
        /// are given: category X with params {"a","b"} gives "x/a/b".
        /// </summary>
        protected TuneSitePage(
            IZContext context,
            TuneSiteCategory category,
            string title,
            string[] pageParams = null,
            string description = null,
            string author = null,
            params string[] keywords)
            : base(
                context,
                pageParams != null && pageParams.Any()
                    ? $"{category.ToKebabCase(true)}/{string.Join("/", pageParams)}"
                    : category.ToKebabCase(true),
                title,
                description,
                author,
                keywords)
        {
            Category = category;
        }

        /// <summary>The site category this page lives under.</summary>
        public TuneSiteCategory Category { get; }

        /// <summary>Whether the page may be indexed by search engines.</summary>
        public virtual bool IsIndexable => true;

        /// <summary>
        /// The keyword owner: an indexable sitemap page with keywords and a non-root path.
        /// </summary>
        public bool OwnsKeywords =>
            IncludeInSiteMap && IsIndexable && Keywords.Count > 0 &&
            CanonicalPath.Trim('/').Length > 0;

        /// <summary>
        /// Non-generic subpage lookup, overridden by <see cref="TuneSitePage{T}"/> where
        /// <c>SubPages</c> is typed.
        /// </summary>
        public virtual List<TuneSubPage> GetSubPages(Type subPageType)
        {
            // The base page has no typed sub pages, so it always returns a new empty list.
            return new List<TuneSubPage>();
        }

        /// <summary>Parses a category name, title-cased first, into an enum value.</summary>
        public static bool ParseCategory<T>(string name, out T res) where T : struct
        {
            // The name is title-cased first, and TryParse also ignores case.
            name = name.ToTitleCase();
            return Enum.TryParse(name, true, out res);
        }
    }

    /// <summary>
    /// Typed subpage list.
    /// </summary>
    public class TuneSitePage<T> : TuneSitePage where T : TuneSubPage
    {
        public T GetSubPage(params string[] components)
        {
            // No components means no sub page; the caller gets null, not the page itself.
            if (!components.Any())
                return null;

            // Only the first component is matched here, by exact, case-sensitive comparison.
            var page = SubPages.FirstOrDefault(x => x.PathComponent == components[0]);
            if (page == null)
                ZContexts.Debug(Log, "[PAGE] {type} has no page for {path} (subs: {pages})",
                    GetType().Name, components, SubPages.Select(x => x.PathComponent));
            else
            {
                // Try nested route like /exercises/pitch/recognition
                var nested = page.GetSubPage<T>(components.Skip(1).ToArray());
                // If the deeper lookup fails, the nearest matching ancestor is returned rather
                // than null.
                if (nested != null)
                    page = nested;
            }

            return page;
        }

        public override ISitePage GetContent(params string[] components) => GetSubPage(components);

        public override List<ISitePage> SubContent => SubPages.Cast<ISitePage>().ToList();

        /// <summary>
        /// Throws when no sub page of that type exists, where GetSubPage(components) would return
        /// null.
        /// </summary>
        public TP GetSubPage<TP>() where TP : TuneSubPage
            => SubPages.OfType<TP>().FirstOrDefault() ?? throw new NullReferenceException(typeof(TP).Name);

        /// <summary>The sub pages of exactly the given type.</summary>
        public override List<TuneSubPage> GetSubPages(Type subPageType)
        {
            // Exact type match: subclasses of subPageType are left out.
            return SubPages.Where(sp => sp.GetType() == subPageType).Cast<TuneSubPage>().ToList();
        }

        /// <summary>
        /// Resolves the sub page for the given path components.
        /// </summary>
        public virtual ZTask<T> LoadSubPageData(params string[] subComponents)
        {
            // Unlike GetSubPage, a failed deeper match gives whatever the child's GetSubPage
            // returns, with no fallback to the first match.
            return subComponents.Length == 0
                ? ZTask<T>.FromResult(null)
                : ZTask<T>.FromResult(SubPages.FirstOrDefault(x => x.PathComponent == subComponents[0])?
                    .GetSubPage<T>(subComponents.Skip(1).ToArray()));
        }

        public List<T> SubPages { get; protected set; } = new();

        /// <inheritdoc />
        protected TuneSitePage(
            IZContext context,
            TuneSiteCategory category,
            string title,
            string[] pageParams = null,
            string description = null,
            string author = null,
            params string[] keywords)
            : base(context, category, title, pageParams, description, author, keywords) { }

        protected void AddSubPage(params T[] subPages)
        {
            foreach (var sp in subPages)
            {
                // Appended in call order, so matching by PathComponent finds the first added when
                // two are the same.
                SubPages.Add(sp);

                //Adding "WithSubPaths()" Adds a page to "GetTunnelPaths" which is required for sitemap generation
                WithSubPaths(new[] { sp.PathComponent });
            }
        }
    }
}
