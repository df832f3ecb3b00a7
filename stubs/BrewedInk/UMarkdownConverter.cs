// Stand-in for BrewedInk's UMarkdownConverter: the clipboard hook the markdown copy buttons call.
using System;

namespace BrewedInk.MarkdownSupport
{
    public static class UMarkdownConverter
    {
        public static Action<string> CopyToClipboard { get; set; }
    }
}
