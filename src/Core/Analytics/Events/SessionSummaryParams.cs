using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>What a practice session added up to, sent when it ends.</summary>
  public sealed class SessionSummaryParams : BaseParams {
    public double MinutesPlayed { get; set; }
    public int Attempts { get; set; }
    public string Reason { get; set; }
  }
}
