/*
 * Converts audio timestamps between clocks and compensates for output latency; NaN or infinite
 * values are never used as a latency.
 */
using System;
using System.Diagnostics;

namespace Veldetro.Core.Grading.Exercises
{
    public static class RhythmClock
    {
        /// <summary>
        /// Prefers the output latency, falls back to the base latency, then to 0; a negative value
        /// becomes 0.
        /// </summary>
        public static double OutputLatencyOnce(double? outputLatency, double? baseLatency)
        {
            if (outputLatency.HasValue && IsFinite(outputLatency.Value))
            {
                return Math.Max(0, outputLatency.Value);
            }

            if (baseLatency.HasValue && IsFinite(baseLatency.Value))
            {
                return Math.Max(0, baseLatency.Value);
            }

            return 0;
        }

        public static double MapInputToOutput(double inputSeconds, double outputLatencySeconds)
        {
            // A non-finite input is returned unchanged, with no latency removed.
            if (!IsFinite(inputSeconds))
            {
                return inputSeconds;
            }

            var latency = IsFinite(outputLatencySeconds) ? Math.Max(0, outputLatencySeconds) : 0;
            return inputSeconds - latency;
        }

        /// <summary>
        /// Moves a performance-clock reading onto the context clock using one paired reading of
        /// both clocks, then removes latency. For example, performance 10.5 with paired readings
        /// 10.0 and 3.0 and latency 0.02 gives 3.48.
        /// </summary>
        public static double MapPerformanceToContext(
            double performanceSeconds, double contextTime, double performanceTime, double outputLatencySeconds)
        {
            return MapInputToOutput(
                contextTime + (performanceSeconds - performanceTime), outputLatencySeconds);
        }

        private static bool IsFinite(double value) => !double.IsNaN(value) && !double.IsInfinity(value);

        public sealed class NativeClock
        {
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
            /// <summary>
            /// Counts from construction, in whole milliseconds.
            /// </summary>
            public double Seconds => _stopwatch.ElapsedMilliseconds / 1000.0;
        }
    }
}
