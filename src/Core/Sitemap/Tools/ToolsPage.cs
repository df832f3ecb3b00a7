/*
 * Sets up the tools section with four fixed sub pages, all registered when the site page is
 * constructed, each taking its path from its class name.
 */
namespace Veldetro.Core.Sitemap.Tools
{
  using IZ.Core.Contexts;


  public class ToolsPage : TuneSitePage<ToolsSubPage>
  {
    public ToolsPage(IZContext context) : base(context, TuneSiteCategory.Tools, "Tools")
    {
      // The sub page list holds them in this order.
      AddSubPage(
        new MetronomeToolsPage(this),
        new VirtualPianoToolsPage(this),
        new ChordFinderToolsPage(this),
        new CircleOfFifthsToolsPage(this));
    }
  }


  public abstract class ToolsSubPage : TuneSubPage
  {
    protected ToolsSubPage(ToolsPage sitePage) : base(sitePage)
    {
    }


    /// <summary>
    /// A tool's path is its class name without this suffix, slugified; for example,
    /// MetronomeToolsPage leaves "Metronome".
    /// </summary>
    protected override string SubPageSuffix => "ToolsPage";
  }


  public class MetronomeToolsPage : ToolsSubPage
  {
    public MetronomeToolsPage(ToolsPage sitePage) : base(sitePage)
    {
    }
  }


  public class VirtualPianoToolsPage : ToolsSubPage
  {
    public VirtualPianoToolsPage(ToolsPage sitePage) : base(sitePage)
    {
    }
  }



  public class ChordFinderToolsPage : ToolsSubPage
  {
    public ChordFinderToolsPage(ToolsPage sitePage) : base(sitePage)
    {
    }
  }


  public class CircleOfFifthsToolsPage : ToolsSubPage
  {
    public CircleOfFifthsToolsPage(ToolsPage sitePage) : base(sitePage)
    {
    }
  }
}
