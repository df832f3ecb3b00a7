// Stand-in for BrewedInk's MarkdownLinkType: what a markdown link points at.
namespace BrewedInk.MarkdownSupport
{
    public enum MarkdownLinkType
    {
        Url,
        Relative,
        Bookmark,
    }
}
