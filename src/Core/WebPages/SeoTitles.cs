using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages
{
    public static partial class SeoTitles
    {
        private static readonly HashSet<string> MinorWords = new(StringComparer.OrdinalIgnoreCase)
        {
            "a", "an", "and", "as", "at", "by", "for", "in", "of", "on", "or", "the", "to", "vs", "with",
        };

        /// <summary>
        /// Capitalises the first letter of each word of a keyword; short joining words stay lower case
        /// unless they open the title. The rest of each word keeps its case.
        /// </summary>
        public static string TitleCase(string keyword)
        {
            var words = keyword.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", words.Select((w, i) =>
                i > 0 && MinorWords.Contains(w) ? w.ToLowerInvariant() : char.ToUpperInvariant(w[0]) + w.Substring(1)));
        }

        /// <summary>
        /// The variant an action summary names (the longest one it contains, ignoring case), or null.
        /// </summary>
        public static string MatchVariant(string actionSummary, IReadOnlyList<string> variants)
        {
            if (string.IsNullOrEmpty(actionSummary)) return null;
            return variants
                .Where(v => !string.IsNullOrEmpty(v) && actionSummary.Contains(v, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(v => v.Length)
                .FirstOrDefault();
        }
    }
}
