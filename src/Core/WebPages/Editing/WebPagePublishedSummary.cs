using System;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages.Editing
{
  /// <summary>
  /// The structured form the author's page-state pane (doc-20 B1) consumes: the live revision, its dates
  /// and its search numbers.
  /// </summary>
  public class WebPagePublishedSummary : TransientObject
  {
    /// <summary>The live published revision, or null while files still own the page</summary>
    [ApiDocs("The live published revision, or null while files still own the page")]
    public string RevisionId { get; set; }
    /// <summary>
    /// Null while the page has no published revision.
    /// </summary>
    public DateTime? PublishedAt { get; set; }
    /// <summary>The first day our own crawl served this revision. Null until it has.</summary>
    [ApiDocs("The first day our own crawl served this revision. Null until it has.")]
    public DateTime? FirstCrawledAt { get; set; }
    /// <summary>Impressions in the last complete 28-day window. Null when the warehouse has no complete sample.</summary>
    [ApiDocs("Impressions in the last complete 28-day window. Null when the warehouse has no complete sample.")]
    public int? Impressions28d { get; set; }
    /// <summary>
    /// Clicks in the same 28-day window; null when not available, not zero.
    /// </summary>
    public int? Clicks28d { get; set; }
    /// <summary>Impression-weighted average position over that window. Null when impressions are unavailable.</summary>
    [ApiDocs("Impression-weighted average position over that window. Null when impressions are unavailable.")]
    public double? Position28d { get; set; }
    /// <summary>False when a load hit its row cap or the window is incomplete — do not treat missing as zero</summary>
    [ApiDocs("False when a load hit its row cap or the window is incomplete — do not treat missing as zero")]
    public bool SamplesComplete { get; set; }

    /// <summary>
    /// Prints "n/a" for null impressions, so a missing number is never shown as 0.
    /// </summary>
    public override string ToString() =>
      string.Format("<{0} {1} imp complete={2} />", RevisionId, Impressions28d?.ToString() ?? "n/a", SamplesComplete);
  }
}
