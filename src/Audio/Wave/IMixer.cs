using System;
using Cysharp.Threading.Tasks;

namespace Audio.Wave
{
    /// <summary>
    /// Sums every registered stream into the one output stream a speaker plays.
    /// </summary>
    public interface IMixer : IDisposable
    {
        /// <summary>The handle of the summed output stream; 0 while stopped.</summary>
        int StreamId { get; }

        int Channels { get; }

        int SampleRate { get; }

        /// <summary>The last mixed samples, interleaved, for an output that reads them itself.</summary>
        FloatRingBuffer DataBuffer { get; }

        UniTask Startup();

        void Start();

        void Stop();

        UniTask Update();

        /// <summary>Runs one background tick and gives the milliseconds to wait until the next.</summary>
        int BackgroundUpdate(double elapsedMs);

        void AddStream(IWaveStream stream);

        void RemoveStream(IWaveStream stream);
    }
}
