using System.Text.Json.Serialization;
using IZ.Core.Auth;

namespace IZ.Core.Observability.Analytics
{
    /// <summary>
    /// The parameters every event carries. TrafficType is "internal" for the team's own traffic,
    /// which reports leave out.
    /// </summary>
    public class BaseParams : IEventParams
    {
        public string TrafficType { get; set; }

        [JsonIgnore]
        public long SessionId { get; set; }

        [JsonIgnore]
        public long SessionNumber { get; set; }

        /// <summary>An install known to be internal marks its events so.</summary>
        public virtual void LoadInstallation(Installation installation)
        {
            if (installation?.AnalyticsTrafficStatus == AnalyticsTrafficStatus.Internal) TrafficType = "internal";
        }
    }
}
