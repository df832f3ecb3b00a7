/*
 * Input and result shapes for a batch of Search Console and outreach signals: index-coverage
 * reason totals, manual-action or security messages, and backlink prospects, plus a tally of what
 * was written. Each input type is a TransientObject whose string fields carry MaxLength bounds and
 * ApiDocs wording that describe the expected values. Each type overrides ToString with a short
 * tag-style text built from a few identifying fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    ///     One Search Console index-coverage reason reading (`PAGE_INDEXING`, `VIDEO_INDEXING`, `SITEMAPS` or
    ///     `ENHANCEMENTS`). Totals only — no sample URLs.
    /// </summary>
    public class SeoIndexReasonInput : TransientObject
    {
        [ApiDocs("PAGE_INDEXING, VIDEO_INDEXING, SITEMAPS or ENHANCEMENTS — the report it was read from")]
        [MaxLength(32)]
        public string Report { get; set; }

        [ApiDocs("Google's wording verbatim, e.g. \"Crawled - currently not indexed\"")]
        [MaxLength(191)]
        public string Reason { get; set; }

        /// <summary>
        /// Nullable, so an omitted day stays null in this object; nothing in this class fills in
        /// today.
        /// </summary>
        [ApiDocs("The day the report describes. Defaults to today when omitted")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// A plain int, so an omitted count reads as 0 rather than null.
        /// </summary>
        [ApiDocs("How many pages the report attributes to this reason")]
        public int Pages { get; set; }

        [ApiDocs("The report's own grouping for the row — \"Not indexed\", \"Indexed\", a validation state")]
        [MaxLength(64)]
        public string Status { get; set; }

        public override string ToString()
        {
            // Only Report, Reason and Pages appear; for example PAGE_INDEXING, "Crawled -
            // currently not indexed" and 12 give <PAGE_INDEXING "Crawled - currently not indexed"
            // 12 />, with Date and Status left out.
            return $"<{Report} \"{Reason}\" {Pages} />";
        }
    }

    /// <summary>One Search Console manual action or security issue.</summary>
    public class SeoMessageInput : TransientObject
    {
        /// <summary>
        /// The 128-character bound has to hold either Search Console's own id or the hash of date
        /// and title described here.
        /// </summary>
        [ApiDocs("A stable id for the message. Search Console's own where the UI exposes one; otherwise the skill hashes date + title, which is stable for a message and distinct for a re-issue")]
        [MaxLength(128)]
        public string MessageId { get; set; }

        [ApiDocs("The date on the message, not when it was read")]
        public DateTime? Date { get; set; }

        [MaxLength(255)]
        public string Title { get; set; }

        [MaxLength(64)]
        public string Category { get; set; }

        [MaxLength(2000)]
        public string Summary { get; set; }

        [MaxLength(512)]
        public string Url { get; set; }

        public override string ToString()
        {
            // A null Date formats as an empty string inside the interpolation, so the text becomes
            // "< Title />" rather than failing.
            return $"<{Date:yyyy-MM-dd} {Title} />";
        }
    }

    /// <summary>
    ///     One backlink prospect from the `link-build` skill.
    /// </summary>
    public class OutreachSiteInput : TransientObject
    {
        [ApiDocs("Lower-case host; scheme and a leading www. are stripped")]
        [MaxLength(255)]
        public string Domain { get; set; }

        [ApiDocs("The page that was evaluated — forum board, blog home or best-fit post")]
        [MaxLength(500)]
        public string Url { get; set; }

        [ApiDocs("Forum or Blog. A personal site is a Blog")]
        [MaxLength(32)]
        public string Kind { get; set; }

        [ApiDocs("Public contact page or form, or the forum's self-promotion board")]
        [MaxLength(500)]
        public string ContactUrl { get; set; }

        [ApiDocs("An address the site publishes itself; never guessed or scraped from WHOIS")]
        [MaxLength(255)]
        public string ContactEmail { get; set; }

        /// <summary>
        /// An int with no bound, so an omitted score reads as 0.
        /// </summary>
        [ApiDocs("SemRush Authority Score from the Link Building list")]
        public int Authority { get; set; }

        [ApiDocs("What to offer: an embed page, or for a forum the canonical page worth posting")]
        [MaxLength(500)]
        public string Offer { get; set; }

        [ApiDocs("Who reads it and the rule or contact route")]
        [MaxLength(1000)]
        public string Evaluation { get; set; }

        [MaxLength(500)]
        public string Risk { get; set; }

        [MaxLength(200)]
        public string DraftSubject { get; set; }

        [MaxLength(3000)]
        public string DraftBody { get; set; }

        public override string ToString()
        {
            // Only Domain and Kind are shown, leaving contact details and the draft text out of
            // the summary.
            return $"<{Domain} {Kind} />";
        }
    }

    public class SeoSignalsResult : TransientObject
    {
        public int ReasonsWritten { get; set; }
        public int MessagesWritten { get; set; }

        /// <summary>
        /// Counts untouched existing domains as well as inserts and updates, so it can exceed the
        /// number of rows actually changed.
        /// </summary>
        [ApiDocs("Outreach prospect rows accepted (new Proposed inserts, Proposed updates, and existing non-Proposed domains left untouched). Refusals go to Rejected instead")]
        public int OutreachWritten { get; set; }

        /// <summary>
        /// Starts as an empty list, so a result that finds nothing new still reports a count of 0
        /// instead of null.
        /// </summary>
        [ApiDocs("Reasons seen here for the first time ever — Google's \"new reason prevents indexing\", derived rather than waited for")]
        public System.Collections.Generic.List<string> NewReasons { get; set; } = new System.Collections.Generic.List<string>();

        [ApiDocs("Rows the server refused, with why. An empty list means everything landed")]
        public System.Collections.Generic.List<string> Rejected { get; set; } = new System.Collections.Generic.List<string>();

        public override string ToString()
        {
            // For example 3 reasons, 1 message, 2 outreach rows and 1 new reason give <+3 reasons
            // +1 messages +2 outreach, 1 new />; Rejected is not counted in this text.
            return $"<+{ReasonsWritten} reasons +{MessagesWritten} messages +{OutreachWritten} outreach, {NewReasons.Count} new />";
        }
    }
}
