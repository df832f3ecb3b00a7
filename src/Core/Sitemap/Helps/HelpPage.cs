using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Helps;

public class HelpPage : TuneSitePage
{
    /// <summary>
    /// Help sub-pages are created against this page.
    /// </summary>
    public HelpPage(IZContext context) : base(context, TuneSiteCategory.Help, "Help") { }
}

// Base for sub-pages of the Help area.
public abstract class HelpSubPage : TuneSubPage
{
    /// <summary>
    /// Sub-pages of this area share this suffix.
    /// </summary>
    protected override string SubPageSuffix => "HelpPage";

    protected HelpSubPage(HelpPage sitePage) : base(sitePage, null) { }
}

// The help page for playing together online.
public class JamsHelpPage : HelpSubPage
{
    public JamsHelpPage(HelpPage sitePage) : base(sitePage) { }
}
