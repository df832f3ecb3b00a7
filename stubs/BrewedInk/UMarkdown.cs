// Stand-in for BrewedInk's UMarkdown: parses markdown text into a UI Toolkit element tree.
namespace BrewedInk.MarkdownSupport
{
    public static class UMarkdown
    {
        public static MarkdownVisualElement Parse(string markdown, UMarkdownContext context) =>
            new MarkdownVisualElement(markdown ?? "", context ?? UMarkdownContext.Runtime());
    }
}
