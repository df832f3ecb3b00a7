// Stand-in for BrewedInk's MarkdownLinkUri: a link's target as written and the kind of target it is.
using System;

namespace BrewedInk.MarkdownSupport
{
    public class MarkdownLinkUri
    {
        public string qualifiedLink;
        public MarkdownLinkType type;

        public MarkdownLinkUri(string link)
        {
            qualifiedLink = (link ?? "").Trim();
            type = qualifiedLink.StartsWith("#", StringComparison.Ordinal) ? MarkdownLinkType.Bookmark
                : qualifiedLink.Contains("://", StringComparison.Ordinal) || qualifiedLink.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? MarkdownLinkType.Url
                : MarkdownLinkType.Relative;
        }

        public override string ToString() => qualifiedLink;
    }
}
