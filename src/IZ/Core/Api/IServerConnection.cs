using System;
using System.Text.Json;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Utils;

namespace IZ.Core.Api
{
    /// <summary>
    /// Carries requests to the server; the client registers one. A context without one runs
    /// requests in process, as the server does.
    /// </summary>
    public interface IServerConnection
    {
        /// <summary>Sends the request's payload and returns the body of the answer.</summary>
        ZTask<string> Send(ExecutionResult request);

        /// <summary>Starts a subscription; each message's data field is read with read.</summary>
        ZTask<IGraphQlWebSocket<T>> Subscribe<T>(ExecutionResult request, Func<JsonElement, T> read,
            IGraphQLWebSocketDelegate<T> receiver);
    }
}
