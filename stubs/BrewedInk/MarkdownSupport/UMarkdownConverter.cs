// Stand-in for BrewedInk.MarkdownSupport.UMarkdownConverter: the hook its code-block copy buttons send their text to.
using System;

namespace BrewedInk.MarkdownSupport
{
    public static class UMarkdownConverter
    {
        public static Action<string> CopyToClipboard { get; set; }
    }
}
