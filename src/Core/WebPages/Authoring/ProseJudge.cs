/*
 * Holds the result of judging a draft's prose. ProseFinding carries one problem with its severity,
 * category, line and excerpt. ProseReport collects findings alongside the metrics and the score a
 * caller sets, derives error and warning counts on each read, and decides pass or fail from them.
 * Render produces a text summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// One reader-visible problem with a draft.
    /// </summary>
    public class ProseFinding
    {
        public ProseSeverity Severity { get; set; }
        public string Category { get; set; }
        public string Message { get; set; }
        public int Line { get; set; }
        public string Excerpt { get; set; }

        public override string ToString()
        {
            // Severity is upper-cased and padded to five characters and the line to "L" plus
            // three. The excerpt follows an arrow only when it is set, e.g. ERROR L0   affiliate:
            // message  → "pdf".
            return string.Format("{0,-5} L{1,-3} {2}: {3}{4}", Severity.ToString().ToUpperInvariant(), Line, Category, Message,
                Excerpt == null ? "" : "  → \"" + Excerpt + "\"");
        }
    }

    public class ProseReport
    {
        public List<ProseFinding> Findings { get; } = new List<ProseFinding>();
        public ProseMetrics Metrics { get; set; } = new ProseMetrics();
        public int Score { get; set; }
        /// <summary>
        /// Recounted from Findings on every read, so findings added later are included.
        /// </summary>
        public int Errors { get { return Findings.Count(f => f.Severity == ProseSeverity.Error); } }
        public int Warnings { get { return Findings.Count(f => f.Severity == ProseSeverity.Warn); } }

        // A draft passes with no errors and a score of at least 80.
        public bool Passed { get { return Errors == 0 && Score >= 80; } }

        public string Render()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("prose: " + (Passed ? "PASS" : "FAIL") + " score " + Score + "/100"
                + " (" + Errors + " errors, " + Warnings + " warnings)");
            sb.AppendLine("  " + Metrics);
            // Ordered by descending ProseSeverity value, then by line. LINQ's stable sort keeps
            // insertion order among equal findings.
            foreach (ProseFinding finding in Findings.OrderByDescending(f => f.Severity).ThenBy(f => f.Line))
            {
                sb.AppendLine("  " + finding);
            }
            // Drops the newline AppendLine leaves after the last row.
            return sb.ToString().TrimEnd();
        }

        public override string ToString()
        {
            return "<prose " + Score + " " + (Passed ? "pass" : "fail") + " " + Errors + "e " + Warnings + "w />";
        }
    }

}
