namespace Veldetro.Core.WebPages.Authoring;

using System.Collections.Generic;
using System.Linq;

public class PageAuditReport
{
    public string PageId { get; set; } = null!;

    public ProseReport Prose { get; set; } = new();

    /// <summary>
    /// The facts the original states and the rewrite does not.
    /// </summary>
    public List<Fact> MissingFacts { get; } = new();

    /// <summary>Whether the page was checked against a brief at all.</summary>
    public bool CheckedAgainstBrief { get; set; }

    /// <summary>
    /// The prose findings over the page's whole markdown.
    /// </summary>
    public List<ProseFinding> Findings { get; } = new();

    /// <summary>Facts the draft states and the brief does not support.</summary>
    public List<Fact> UnsupportedFacts { get; } = new();

    /// <summary>
    /// Challenge: Whether the page may ship.
    ///
    /// The prose must pass, no fact may be missing, and no finding or unsupported
    /// fact may be an error.
    /// </summary>
    public bool Passed => Prose.Passed
        && MissingFacts.Count == 0
        && Findings.All(f => f.Severity != ProseSeverity.Error)
        && UnsupportedFacts.All(f => PageBrief.SeverityOf(f.Kind) != ProseSeverity.Error);

    public string Render()
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"[AUDIT] {PageId}: {(Passed ? "PASS" : "FAIL")}");
        sb.AppendLine(Prose.Render());
        sb.AppendLine($"page: {Findings.Count(f => f.Severity == ProseSeverity.Error)} errors, " +
                      $"{Findings.Count(f => f.Severity == ProseSeverity.Warn)} warnings");
        // Errors are listed before warnings because the order is by severity, highest first.
        foreach (var f in Findings.OrderByDescending(f => f.Severity))
            sb.AppendLine("  " + f);

        if (MissingFacts.Count > 0)
        {
            sb.AppendLine($"facts: {MissingFacts.Count} stated by the original and missing from the rewrite");
            foreach (var f in MissingFacts)
                sb.AppendLine("  " + f);
        }
        else
        {
            sb.AppendLine("facts: every link, number, code span, label, term and cell of the original is still stated");
        }

        // Without a brief the brief section is left out entirely rather than reported as empty.
        if (CheckedAgainstBrief)
        {
            int errors = UnsupportedFacts.Count(f => PageBrief.SeverityOf(f.Kind) == ProseSeverity.Error);
            if (UnsupportedFacts.Count == 0)
            {
                sb.AppendLine("brief: every link, number, code span and cell the draft states is " +
                              "supported by the brief");
            }
            else
            {
                sb.AppendLine($"brief: {UnsupportedFacts.Count} stated by the draft and not supported by the brief " +
                              $"({errors} errors, {UnsupportedFacts.Count - errors} warnings)");
                // Each line is prefixed with its severity padded to five characters so the fact
                // texts line up.
                foreach (var f in UnsupportedFacts.OrderByDescending(f => PageBrief.SeverityOf(f.Kind)))
                    sb.AppendLine($"  {PageBrief.SeverityOf(f.Kind).ToString().ToUpperInvariant(),-5} {f}");
            }
        }

        return sb.ToString().TrimEnd();
    }

    public override string ToString() => "<audit " + PageId + " " + (Passed ? "pass" : "fail") + " />";
}
