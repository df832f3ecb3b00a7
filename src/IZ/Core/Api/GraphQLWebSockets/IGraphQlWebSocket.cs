using System;

namespace IZ.Core.Api.GraphQLWebSockets
{
    /// <summary>
    /// A running subscription. Update is pumped by the owner (each frame) and hands received
    /// messages and state changes to the delegate.
    /// </summary>
    public interface IGraphQlWebSocket<T> : IDisposable
    {
        GqlWebSocketState State { get; }

        void Update();
    }
}
