/*
 * Sends planned operations through a StrawberryShake HTTP connection and opens subscriptions as
 * GraphQlWebSocket instances. Send wraps the execution as a GraphExecutionDocument and returns the
 * first response's body as raw JSON, turning failures into exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using StrawberryShake;

namespace IZ.Client.Queries
{
    /// <summary>
    /// Requests sent through the registered StrawberryShake connection; subscriptions through a
    /// socket from ZQueries' socket builder.
    /// </summary>
    public class GraphServerConnection : LogicBase, IServerConnection
    {
        private readonly IHttpConnection _http;

        public GraphServerConnection(IZContext context, IHttpConnection http) : base(context)
        {
            _http = http;
        }

        public async ZTask<string> Send(ExecutionResult request)
        {
            OperationRequest operation = new GraphExecutionDocument(request).ToOperationRequest();
            // Only the first response is used; the method returns or throws inside the loop.
            await foreach (Response<JsonDocument> response in _http.ExecuteAsync(operation))
            {
                using (response)
                {
                    if (response.Exception != null)
                    {
                        // Errors carried by the exception become a GraphException; an exception
                        // with none is rethrown unchanged.
                        List<GraphError> errors = GraphErrors.Of(response.Exception);
                        if (errors.Count > 0)
                        {
                            throw new GraphException(request.Context, operation.Name, errors);
                        }
                        throw response.Exception;
                    }
                    // The text is taken before the using block disposes the response.
                    return response.Body.RootElement.GetRawText();
                }
            }
            // Reached only when the stream yields no response.
            throw new RemoteZException(request.Context, $"[GQL] {operation.Name}: no answer");
        }

        public async ZTask<IGraphQlWebSocket<T>> Subscribe<T>(ExecutionResult request, Func<JsonElement, T> read,
            IGraphQLWebSocketDelegate<T> receiver)
        {
            var socket = new GraphQlWebSocket<T>(request, read, receiver);
            // Returns after the subscription is sent or opening stops; the caller checks its
            // State.
            await socket.Start();
            return socket;
        }
    }
}
