// Stand-in for Unity.Profiling.ProfilerMarker: a named timing marker; Auto() times the scope until disposed.
using System;
using System.Diagnostics;
using System.Threading;

namespace Unity.Profiling
{
    /// <summary>
    /// A class that keeps its own sample count and total time here, whereas Unity's ProfilerMarker
    /// is a struct that reports to the profiler and exposes no totals.
    /// </summary>
    public sealed class ProfilerMarker
    {
        private long _samples;
        private long _ticks;

        public ProfilerMarker(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public long SampleCount => Interlocked.Read(ref _samples);

        public TimeSpan Total => TimeSpan.FromTicks(Interlocked.Read(ref _ticks) * TimeSpan.TicksPerSecond / Stopwatch.Frequency);

        public AutoScope Auto() => new AutoScope(this, Stopwatch.GetTimestamp());

        public readonly struct AutoScope : IDisposable
        {
            private readonly ProfilerMarker _marker;
            private readonly long _start;

            internal AutoScope(ProfilerMarker marker, long start)
            {
                _marker = marker;
                _start = start;
            }

            public void Dispose()
            {
                if (_marker == null)
                {
                    return;
                }
                Interlocked.Increment(ref _marker._samples);
                Interlocked.Add(ref _marker._ticks, Stopwatch.GetTimestamp() - _start);
            }
        }
    }
}
