using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A health signal (an exception, a usage cap hit): its kind, a grouping fingerprint and a short description.</summary>
  public sealed class HealthParams : BaseParams {
    public string Type { get; set; }
    public string Fingerprint { get; set; }
    public string Description { get; set; }
  }
}
