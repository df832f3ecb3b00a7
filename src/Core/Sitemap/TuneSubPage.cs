/*
 * Base for pages below a site page, which together form a tree: each sub page keeps its parent,
 * its children and a snapshot of its ancestor path segments, from which its path, canonical path
 * and deep links are joined. Title, preview, image, modification date and schema data come from
 * the parent sub page, or else from the site page, unless a subclass overrides them. Sitemap
 * collection walks the tree depth first.
 */
namespace Veldetro.Core.Sitemap
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using IZ.Core.Contexts;
  using IZ.Core.Navigation;
  using IZ.Core.Navigation.SchemaOrg;
  using IZ.Core.Utils;
  using Veldetro.Core.WebPages;


  public abstract class TuneSubPage : LogicBase, ISitePage, ISiteContent, ISitemapPage, IHaveSchemaJson
  {
    protected List<TuneSubPage> SubPages { get; } = new();


    /// <summary>
    /// Passing a parent links the two both ways and copies the parent's path components at this
    /// moment, so later changes to the parent's path do not reach this page.
    /// </summary>
    protected TuneSubPage(TuneSitePage sitePage, TuneSubPage? parent = null) : base(sitePage.Context)
    {
      SitePage = sitePage;
      if (parent is { })
      {
        SubPageParentPaths = parent.SubPagePathComponents;
        ParentSubPage = parent;
        parent.SubPages.Add(this);
      }
    }


    public override string ToString() => "<" + GetType().Name + " " + Path + " (" + SubPageSuffix + " -- " + ParentSubPage?.GetType().Name + ") />";


    /// <summary>
    /// The default segment is the class name minus SubPageSuffix, slugified; BrowseLessonsPage,
    /// whose base is LessonsSubPage, strips "LessonsPage" and leaves "Browse".
    /// </summary>
    public virtual string PathComponent => StringUtils.Slugify(GetType().Name.Replace(SubPageSuffix, ""));


    protected virtual string SubPageSuffix => GetType().BaseType!.Name.Replace("SubPage", "Page");


    public TuneSitePage SitePage { get; }

    protected TuneSubPage? ParentSubPage { get; set; }

    public T? GetSubPage<T>(params string[] components) where T : TuneSubPage
    {
      if(!components.Any())
        return null;

      var sp = SubPages.FirstOrDefault(x => x.PathComponent == components[0]);
      if(sp is null)
        return null;

      if(sp is not T t)
      {
        ZContexts.Warning(Log, "[PAGE] {type} cannot be cast to {rt}", sp.GetType().Name, typeof(T).Name);
        return null;
      }

      // Descends one component per level and returns the deepest page that matched. If the first
      // component matches a page that is not T, a warning is logged and the result is null; at
      // deeper levels the same case falls back to the last matching page.
      return t.GetSubPage<T>(components.Skip(1).ToArray()) ?? t;
    }


    /// <summary>
    /// Also sets the parent path snapshot, so call this only after this page's own path is final.
    /// </summary>
    protected void AddSubPage(params TuneSubPage[] subPages)
    {
      foreach(var subPage in subPages)
      {
        SubPages.Add(subPage);
        subPage.SubPageParentPaths = SubPagePathComponents;
        subPage.ParentSubPage = this;
      }
    }


    public TuneDeepLink GetTuneDeepLink(params string[] paths)
    {
      // Union appends the extra paths but drops any that repeat an earlier component.
      return SitePage.GetTuneDeepLink(SubPagePathComponents.Union(paths).ToArray());
    }


    public virtual bool IncludeInSiteMap => true;


    public List<string> SubPageParentPaths { get; protected set; } = new();


    protected List<string> SubPagePathComponents => SubPageParentPaths.Union(new[] { PathComponent }).ToList();


    protected string SubPagePathComponent => string.Join('/', SubPagePathComponents);


    protected virtual ISiteContent CurrentPageContent => (ISiteContent?)ParentSubPage ?? SitePage;


    public virtual string Title => CurrentPageContent?.Title ?? StringUtils.ToTitleWords(PathComponent);


    public virtual string Path => SitePage.Path + "/" + SubPagePathComponent;


    public virtual string CanonicalPath => SitePage.CanonicalPath + "/" + SubPagePathComponent;


    public virtual string Preview => CurrentPageContent?.Preview;


    /// <summary>
    /// When the title is inherited unchanged, the parent's SEO title is reused; an overridden title
    /// is returned as is.
    /// </summary>
    public string GetSeoTitle()
    {
      var content = CurrentPageContent;
      if(content is not null && Title == content.Title)
        return content.GetSeoTitle();

      return Title;
    }


    public virtual ISitemapImage? SitemapImage => CurrentPageContent?.SitemapImage;


    public virtual DateTime? LastModified => CurrentPageContent?.LastModified;


    public virtual List<string> Keywords { get; } = new();


    public virtual EmbeddingBehaviour EmbedBehaviour => EmbeddingBehaviour.PreferNative;


    public List<SchemaItemJson> GetSchemaItems() => CurrentPageContent?.GetSchemaItems() ?? new List<SchemaItemJson>();

    public string? SchemaJson => (CurrentPageContent as IHaveSchemaJson)?.SchemaJson;


    public DeepLink GetDeepLink(params string[] paths)
    {
      return GetTuneDeepLink(paths);
    }


    /// <summary>
    /// Each child is followed by its own descendants, and Union drops any page reached twice.
    /// </summary>
    public List<ISitePage> GetAllSubPages() => SubPages.SelectMany(s => new List<ISitePage> { s }.Union(s.GetAllSubPages())).ToList();


    public virtual Task<List<ISitemapPage>> GetSitemapPages(IZContext context)
    {
      var pages = new List<ISitemapPage>();

      if(IncludeInSiteMap)
        pages.Add(this);

      pages.AddRange(GetAllSubPages().Where(p => p.IncludeInSiteMap));

      return Task.FromResult(pages);
    }
  }
}
