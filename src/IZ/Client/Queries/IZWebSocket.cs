using System;
using System.Threading;
using IZ.Core.Utils;

namespace IZ.Client.Queries
{
    /// <summary>A text WebSocket as the engine provides it: received messages wait to be taken.</summary>
    public interface IZWebSocket : IDisposable
    {
        bool IsOpen { get; }

        ZTask Connect(CancellationToken cancellation);

        ZTask Send(string text);

        bool TryReceive(out string text);
    }
}
