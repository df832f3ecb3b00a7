using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A review of a played piece started or ended, with the minutes listened.</summary>
  public sealed class ReviewParams : BaseParams {
    public string ContentId { get; set; }
    public double Minutes { get; set; }
  }
}
