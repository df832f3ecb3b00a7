using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Json;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons;

/// One digest over a print book's pinned inputs: page revisions, score versions,
/// the print spec and the layout version.
public static class BookContentDigest
{
    /// The generated-page shape version; bump when generated pages or layout change.
    public const string LayoutVersion = "2";

    /// A page's own input id, taken from its content hash; empty when the page has none.
    public static string PageInput(WebPageContent page)
    {
        // Prefixing "content:" keeps this id apart from other kinds of input id.
        return page != null && !string.IsNullOrEmpty(page.ContentHash)
            ? "content:" + page.ContentHash : "";
    }

    public static string Compute(IEnumerable<BookPageRevision> pages, IEnumerable<BookScoreRevision> scores,
        string specId, string layoutVersion)
    {
        // Pages keep the caller's order, so reordering them changes the digest; scores are sorted
        // by id so their order does not.
        var inputs = new BookContentInputs
        {
            Pages = [.. pages],
            Scores = [.. scores.OrderBy(s => s.ScoreId, StringComparer.Ordinal)],
            SpecId = specId, LayoutVersion = layoutVersion
        };
        if (string.IsNullOrWhiteSpace(specId) || string.IsNullOrWhiteSpace(layoutVersion))
        {
            throw new ArgumentException("A book digest needs a print spec and layout version.");
        }
        // At least three pages: the root, one or more steps, and the completion page, each with a
        // page id and a revision.
        if (inputs.Pages.Count < 3 || inputs.Pages.Any(p =>
                string.IsNullOrWhiteSpace(p.PageId) || string.IsNullOrWhiteSpace(p.RevisionId)))
        {
            throw new ArgumentException("A book digest needs published root, step and completion revisions.");
        }
        if (inputs.Scores.Any(s => string.IsNullOrWhiteSpace(s.ScoreId)
                || string.IsNullOrWhiteSpace(s.ReleasedVersionId))
            || inputs.Scores.Select(s => s.ScoreId).Distinct(StringComparer.Ordinal).Count() != inputs.Scores.Count)
        {
            throw new ArgumentException("A book digest needs one released version per score.");
        }
        // The digest covers this serialised form, so renaming or reordering BookContentInputs
        // properties changes every digest.
        var canonical = ZJson.SerializeObject(inputs, WebPageDocument.SerializerOptions);
        return WebPageDocument.ComputeDigest(canonical);
    }
}

public class BookPageRevision
{
    public string PageId { get; set; } = "";
    public string RevisionId { get; set; } = "";
}

public class BookScoreRevision
{
    public string ScoreId { get; set; } = "";
    public string ReleasedVersionId { get; set; } = "";
}

/// The inputs a digest covers, named once. SpecId pins the print spec and
/// LayoutVersion the generated-page shape.
public class BookContentInputs
{
    public List<BookPageRevision> Pages { get; set; } = new();
    public List<BookScoreRevision> Scores { get; set; } = new();
    public string SpecId { get; set; } = "";
    public string LayoutVersion { get; set; } = "";
}
