/*
 * Carries one revision's identity, timing, title text and traffic totals for a revision
 * comparison, along with flags describing how complete and how clean its window was.
 */
using System;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
    public class AdminRevisionSlice : TransientObject
    {
        public string RevisionId { get; set; }
        public string PublicationId { get; set; }
        public DateTime? PublishedAt { get; set; }
        public DateTime? FirstCrawledAt { get; set; }
        public string Title { get; set; }
        public string SeoTitle { get; set; }
        public string Preview { get; set; }
        /// <summary>
        /// Each metric is nullable, so a missing value stays distinct from a measured zero.
        /// </summary>
        public int? Impressions { get; set; }
        public int? Clicks { get; set; }
        public double? Position { get; set; }
        public int? Sessions { get; set; }
        public int? Launches { get; set; }
        public int? Attempts { get; set; }

        public bool SamplesComplete { get; set; }

        [ApiDocs("Unknown, Clean, Mixed or CrawlLag — Mixed/Unknown days are excluded from the totals")]
        public string WindowQuality { get; set; } = "Unknown";

        /// <summary>
        /// Passes null to the TransientObject base, so the slice is built with no context.
        /// </summary>
        public AdminRevisionSlice() : base(null)
        {
        }
    }
}
