using System;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// An event captured elsewhere (the native shell) as its name and serialized parameters, with
  /// the session, time, traffic and consent it was captured under.
  /// </summary>
  public sealed class AnalyticsCapture {
    public AnalyticsCapture(string name, string parameters, long sessionId, DateTime at,
      AnalyticsTrafficStatus traffic, bool optionalCollectionAllowed) {
      Name = name;
      Parameters = parameters;
      SessionId = sessionId;
      At = at;
      Traffic = traffic;
      OptionalCollectionAllowed = optionalCollectionAllowed;
    }

    public string Name { get; }
    public string Parameters { get; }
    public long SessionId { get; }
    public DateTime At { get; }
    public AnalyticsTrafficStatus Traffic { get; }
    public bool OptionalCollectionAllowed { get; }
  }
}
