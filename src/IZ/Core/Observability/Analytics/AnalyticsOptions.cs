namespace IZ.Core.Observability.Analytics
{
    /// <summary>
    /// The settings an analytics sink is configured with.
    /// </summary>
    public class AnalyticsOptions
    {
    }
}
