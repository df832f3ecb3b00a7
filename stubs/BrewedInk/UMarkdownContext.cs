// Stand-in for BrewedInk's UMarkdownContext: the settings a markdown document is built with.
namespace BrewedInk.MarkdownSupport
{
    public class UMarkdownContext
    {
        public bool IsRuntime { get; private set; }

        public static UMarkdownContext Runtime() => new UMarkdownContext { IsRuntime = true };
    }
}
