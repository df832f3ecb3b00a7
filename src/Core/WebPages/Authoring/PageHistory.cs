namespace Veldetro.Core.WebPages.Authoring;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One section of a page: the file it was read from, its heading and its body.
/// </summary>
public class PageSectionText
{
    /// <summary>The brief's order for the file, so the drafter finds its place.</summary>
    public int Order { get; set; }

    public string FileName { get; set; } = null!;

    public string Slug { get; set; } = null!;

    public string Heading { get; set; } = null!;

    public string Body { get; set; } = string.Empty;

    public override string ToString() => $"<{FileName} {Body.Length}c />";
}

/// <summary>
/// Model: A page in one language: its sections and the markdown they make together.
/// </summary>
public class PageArticle
{
    public WebPageDocument ProductDocument { get; set; } = null!;

    /// <summary>The page's id.</summary>
    public string PageId { get; set; } = null!;

    /// <summary>The page's directory.</summary>
    public string Dir { get; set; } = null!;

    public string Title { get; set; } = null!;

    public string Preview { get; set; } = null!;

    /// <summary>The page's document.</summary>
    public WebPageDocument Document { get; set; } = null!;

    public List<Veldetro.Core.WebPages.Seed.WebPageKeyword> Keywords { get; set; } = new();

    /// <summary>
    /// The sections: <c>Order</c> is the number the brief gives them,
    /// <c>FileName</c> the file the section was read from.
    /// </summary>
    public List<PageSectionText> Sections { get; set; } = new();

    /// <summary>
    /// The headings of the numbered sections that have one.
    /// </summary>
    public IEnumerable<string> Headings
        => Sections.Where(s => s.Order > 0 && s.Heading.Length > 0).Select(s => s.Heading);

    /// <summary>
    /// Model: The page's markdown, its sections in order, each numbered section
    /// under its heading.
    /// </summary>
    public string Markdown
    {
        get
        {
            var sb = new System.Text.StringBuilder();
            foreach (var s in Sections.OrderBy(s => s.Order))
            {
                // Order 0 or lower, or an empty heading, puts the body in with no "##" line, so
                // such a section is never a heading of its own.
                if (s.Order > 0 && s.Heading.Length > 0)
                    sb.Append("## ").Append(s.Heading).Append("\n\n");
                sb.Append(s.Body.Trim()).Append("\n\n");
            }
            // Every section ends in a blank line; the last is trimmed to one final newline so two
            // builds of the same sections compare equal.
            return sb.ToString().TrimEnd() + "\n";
        }
    }

    public override string ToString() => $"<{PageId} {Sections.Count} sections />";
}
