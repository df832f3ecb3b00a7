using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A click through to an affiliate product: the product and the page it was shown on.</summary>
  public sealed class AffiliateClickParams : BaseParams {
    public string ContentId { get; set; }
    public string EntryPath { get; set; }
  }
}
