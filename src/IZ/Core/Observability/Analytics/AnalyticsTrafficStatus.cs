namespace IZ.Core.Observability.Analytics
{
    /// <summary>
    /// Whether an install's traffic is the team's own or from outside, once known.
    /// </summary>
    public enum AnalyticsTrafficStatus
    {
        Unknown,
        Internal,
        External,
    }
}
