/*
 * Lists what a page still lacks before it can ship. For checks the title, the description or
 * preview, and the section bodies, adding one fixed phrase per gap; Line joins those phrases into
 * a single sentence, or returns null when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.WebPages.Authoring;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// The facts a page still lacks before it can ship, phrased as improvements rather than
    /// errors.
    /// </summary>
    public static class WebPageReadiness
    {
        public const string SlugTitle = "the title is the page's slug";
        public const string NoDescription = "no description";
        public const string NoBody = "no sections";
        public const string NoCourseDescription = "a lesson with no description, so it emits no Course";

        public static List<string> For(WebPageDocument document)
        {
            var gaps = new List<string>();
            if (IsSlugTitle(document)) gaps.Add(SlugTitle);
            // A missing description and preview count as one gap; on a lesson page it gets the
            // Course wording.
            if (string.IsNullOrWhiteSpace(document.Description) && string.IsNullOrWhiteSpace(document.Preview))
                gaps.Add(document.Lesson == null ? NoDescription : NoCourseDescription);
            // All is true for an empty list, so a page with no sections counts as bodiless, as
            // does one whose bodies are all wordless.
            if (document.Sections.All(s => WebPageChangeSummary.Words(s.Body) == 0))
                gaps.Add(NoBody);
            return gaps;
        }

        /// <summary>
        /// Null or empty gives null, so callers can skip the line.
        /// </summary>
        public static string Line(IReadOnlyCollection<string> facts)
            => facts == null || facts.Count == 0 ? null : "Not ready: " + string.Join("; ", facts) + ".";

        /// <summary>
        /// The title still is the page's own id, laid back out as words, or one of its ancestors' titles.
        /// </summary>
        private static bool IsSlugTitle(WebPageDocument document)
        {
            string title = (document.Title ?? "").Trim();
            string leaf = (document.PageId ?? "").Trim('/').Split('/').Last();
            if (title.Length == 0 || leaf.Length == 0) return true;
            // A hyphenless leaf is compared only with ancestor titles, so "Bridge" for leaf
            // "bridge" passes.
            if (!leaf.Contains("-")) return document.Ancestors.Any(a => string.Equals(title, a.Trim(), System.StringComparison.Ordinal));
            // Capitalises only the first letter: "minor-scale" becomes "Minor-scale".
            string words = leaf[0].ToString().ToUpperInvariant() + leaf.Substring(1);
            return string.Equals(title, PageAudit.TitleCase(leaf), System.StringComparison.Ordinal)
                || string.Equals(title, words, System.StringComparison.Ordinal)
                || document.Ancestors.Any(a => string.Equals(title, a.Trim(), System.StringComparison.Ordinal));
        }
    }
}
