using System;
using IZ.Core.Data;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// One analytics event as a client sends it to be recorded: its name and serialized
    /// parameters, when and on which route it was captured, and the consent it was captured under.
    /// </summary>
    public class UserEventInput : TransientObject
    {
        public string Name { get; set; }
        public string Params { get; set; }
        public long SessionId { get; set; }
        public DateTime? At { get; set; }
        public string ClientEventId { get; set; }
        public int? ProtocolVersion { get; set; }
        public UserEventRoute Route { get; set; }
        public AnalyticsTrafficStatus CaptureTrafficStatus { get; set; }
        public TrackingEvidence Permission { get; set; }
        public AnalyticsTrafficStatus TrafficStatus { get; set; }
    }
}
