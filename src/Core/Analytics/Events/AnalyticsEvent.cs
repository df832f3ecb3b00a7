using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A named event with its parameters, as the native shell sends it.</summary>
  public sealed class AnalyticsEvent {
    public string Name { get; set; }
    public IEventParams EventParams { get; set; }
  }
}
