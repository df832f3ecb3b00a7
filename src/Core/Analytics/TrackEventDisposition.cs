namespace Veldetro.Core.Analytics;
/// <summary>
/// Analytics is an eventually observed side channel: acceptance describes request disposition,
/// not downstream processing. A durable event id gives that nonblocking transport exactly
/// three interpretations beneath it.
/// </summary>
public enum TrackEventDisposition
{
    /// <summary>Reserved for decoding an unknown future tag; never a client wire value.</summary>
    Unknown = 0,
    /// <summary>This revision admitted the transport envelope and minted the event id.</summary>
    Accepted = 1,
    /// <summary>A consented replay of an event this server already accepted and owns.</summary>
    Duplicate = 2,
    /// <summary>No identity was minted, so there is no event id to retry or update.</summary>
    Rejected = 3,
}
