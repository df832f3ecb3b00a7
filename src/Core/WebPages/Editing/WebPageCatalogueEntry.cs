/*
 * Holds one catalogue row as plain settable values, with no behaviour of its own: the live page's
 * fields, its score and search counts, whether it is editable and why, and the pending draft's
 * source, submitter, title and change summary.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// One page of the editors' catalogue: its live facts, search performance and, for a pending
    /// draft, who submitted what.
    /// </summary>
    public class WebPageCatalogueEntry : TransientObject
    {
        public string PageId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Nullable where ModifiedAt is not, so a row may carry no publication time at all.
        /// </summary>
        public DateTime? PublishedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public string PrimaryKeyword { get; set; }
        public List<string> Keywords { get; set; }
        public string RedirectToPath { get; set; }
        public bool HasScore { get; set; }
        public double Score { get; set; }
        public int Impressions { get; set; }
        public int Clicks { get; set; }
        public double CtrGap { get; set; }
        public int StrikingQueries { get; set; }
        public List<string> HealthReasons { get; set; }
        public bool IsEditable { get; set; }
        public string Reason { get; set; }
        public WebPageRevisionSource SourceKind { get; set; }
        public string Submitter { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no submission time.
        /// </summary>
        public DateTime? SubmittedAt { get; set; }
        public int KeywordVolume { get; set; }
        public bool IsNewPage { get; set; }
        public string RevisionId { get; set; }
        public string DraftTitle { get; set; }
        public WebPageChangeSummary Change { get; set; }
    }
}
