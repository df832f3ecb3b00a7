using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Navigation.SchemaOrg;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// A top-level route of the site with its title, description and keywords.
    /// </summary>
    public abstract class SitePage : LogicBase, ISitePage, ISiteContent, ISitemapPage
    {
        private readonly List<string[]> _subPaths = new List<string[]>();

        protected SitePage(IZContext context, string path, string title, string desc = null, string author = null, params string[] keywords)
            : base(context)
        {
            Path = (path ?? "").Trim('/');
            Title = title;
            Description = desc;
            Author = author;
            Keywords = keywords?.Where(k => !string.IsNullOrWhiteSpace(k)).ToList() ?? new List<string>();
        }

        public string Path { get; }

        /// <summary>The path search engines are given; the route path unless a page says otherwise.</summary>
        public virtual string CanonicalPath => Path;

        public virtual string Title { get; }

        public string Description { get; }

        public string Author { get; }

        public virtual List<string> Keywords { get; }

        public virtual string Preview => Description;

        public virtual bool IncludeInSiteMap => true;

        public virtual ISitemapImage SitemapImage => null;

        public virtual DateTime? LastModified => null;

        public virtual EmbeddingBehaviour EmbedBehaviour => EmbeddingBehaviour.PreferNative;

        /// <summary>The least trusted role that may open the page.</summary>
        public virtual ZUserRole MinimumRoleRequired => ZUserRole.Visitor;

        public virtual string GetSeoTitle() => Title;

        public virtual List<SchemaItemJson> GetSchemaItems() => new List<SchemaItemJson>();

        public abstract DeepLink GetDeepLink(params string[] paths);

        /// <summary>The content at the path below this page, or null.</summary>
        public virtual ISitePage GetContent(params string[] components) => null;

        public virtual List<ISitePage> SubContent => new List<ISitePage>();

        /// <summary>
        /// Declares a path below this page, so it is listed by <see cref="GetTunnelPaths"/>.
        /// </summary>
        public SitePage WithSubPaths(string[] paths)
        {
            _subPaths.Add(paths);
            return this;
        }

        /// <summary>This page's path and every declared path below it.</summary>
        public List<string> GetTunnelPaths() =>
            new[] { Path }.Concat(_subPaths.Select(p => Path + "/" + string.Join("/", p))).ToList();

        /// <summary>True for this page's path or any path below it, ignoring case.</summary>
        public virtual bool MatchesPath(string path)
        {
            var route = (path ?? "").Trim('/');
            return route.Length > 0
                   && (string.Equals(route, Path, StringComparison.OrdinalIgnoreCase)
                       || route.StartsWith(Path + "/", StringComparison.OrdinalIgnoreCase));
        }

        public virtual Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
        {
            var pages = new List<ISitemapPage>();
            if (IncludeInSiteMap) pages.Add(this);
            pages.AddRange(SubContent.Where(p => p.IncludeInSiteMap));
            return Task.FromResult(pages);
        }

        public override string ToString() => "<" + GetType().Name + " " + Path + " />";
    }
}
