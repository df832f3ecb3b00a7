using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A sink that also takes the events and captures the app records itself.</summary>
  public interface IAnalyticsCaptureSink : IAnalyticsSink {
    ZTask SendEvent(AnalyticsEvent e);

    ZTask Capture(AnalyticsCapture capture);
  }
}
