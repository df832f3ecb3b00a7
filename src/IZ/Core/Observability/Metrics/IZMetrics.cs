/*
 * Records named metrics, each with a dictionary of tags: counters raised by an integer step, and
 * histogram samples and gauge readings as doubles.
 */
using System.Collections.Generic;

namespace IZ.Core.Observability.Metrics
{
    /// <summary>
    /// Where an app's metrics are recorded.
    /// </summary>
    public interface IZMetrics
    {
        void Increment(string name, int value, Dictionary<string, object> tags);

        void Histogram(string name, double value, Dictionary<string, object> tags);

        void Gauge(string name, double value, Dictionary<string, object> tags);
    }
}
