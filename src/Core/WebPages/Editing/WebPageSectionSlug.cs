using System;
using System.Collections.Generic;
using IZ.Core.Utils;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// Derives a section's slug from its heading, and keeps slugs unique within a page.
    /// </summary>
    public static class WebPageSectionSlug
    {
        /// <summary>
        /// Put in front of a slug that would otherwise read as an action section. Prefixed rather
        /// than renamed, so the slug still reads as its heading.
        /// </summary>
        private const string ActionSectionSlugPrefix = "t-";

        public static string FromHeading(string heading)
        {
            if (string.IsNullOrWhiteSpace(heading)) return "";
            // Chord symbols are spelled out before slugifying, so "B♭°" becomes "B Flat
            // Diminished" instead of losing its symbols.
            string slug = StringUtils.Slugify(heading
                    .Replace("♭", " Flat").Replace("♯", " Sharp")
                    .Replace("°", " Diminished").Replace("+", " Augmented").Replace("Ø", " Half Diminished"));
            // Reached when the heading held only characters the slugifier drops.
            if (slug.Length == 0) return "section";
            // The prefix keeps a heading's slug from being taken for an action section.
            if (WebPageSection.IsActionSection(slug)) slug = ActionSectionSlugPrefix + slug;
            // A trailing "!" is traded for "-x", so "go!" gives "go-x".
            if (slug.EndsWith("!", StringComparison.Ordinal)) slug = slug.TrimEnd('!') + "-x";
            return slug;
        }

        /// <summary>
        /// The first free variant of <paramref name="candidate"/> not in
        /// <paramref name="taken"/>: <c>bridge</c>, <c>bridge-2</c>, <c>bridge-3</c>.
        /// </summary>
        public static string Unique(string candidate, ICollection<string> taken)
        {
            // Null or empty falls back to the same "section" that FromHeading uses.
            var baseCandidate = string.IsNullOrEmpty(candidate) ? "section" : candidate;
            if (!taken.Contains(baseCandidate)) return baseCandidate;
            // Suffixes start at 2 because the bare candidate counts as the first.
            for (int n = 2; n < 10000; n++)
            {
                string next = baseCandidate + "-" + n;
                if (!taken.Contains(next)) return next;
            }
            // Only reached when "-2" through "-9999" are all taken.
            throw new InvalidOperationException("could not allocate a unique section slug");
        }

        /// <summary>
        /// An empty slug still gives "&lt;page&gt;#", so the id always carries the separator.
        /// </summary>
        public static string SectionId(string pageId, string slug)
            => string.IsNullOrEmpty(slug) ? pageId + "#" : pageId + "#" + slug;
    }
}
