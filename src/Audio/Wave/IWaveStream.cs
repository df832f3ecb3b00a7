using System;
using Cysharp.Threading.Tasks;

namespace Audio.Wave
{
    /// <summary>
    /// One source of samples in the mixer: a decode stream the mixer pulls on its audio thread.
    /// </summary>
    public interface IWaveStream : IDisposable
    {
        int StreamId { get; }

        /// <summary>Creates the stream's handle when it has none and gives it.</summary>
        int EnsureStream();

        void Register();

        void FreeStream();

        UniTask Update();
    }
}
