using System;

namespace IZ.P2P.Data
{
    /// <summary>
    /// A bound transport socket that carries one content type of a session.
    /// </summary>
    public interface IZP2PSocket : IDisposable
    {
        bool IsRunning { get; }

        void Update();
    }
}
