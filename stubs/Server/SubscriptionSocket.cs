// Stand-in for the program's server: subscriptions over a WebSocket (graphql-transport-ws).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Data;
using Veldetro.Core.Jams;

namespace Veldetro.Server
{
    /// <summary>
    /// One client's socket: connection_init names the caller by its headers, each subscribe
    /// runs its field's resolver again and again (and at once when a jam message is stored,
    /// once the call that stored it has answered), resuming after the last message sent, and
    /// sends each new message as "next" until the client completes it or leaves.
    /// </summary>
    public class SubscriptionSocket
    {
        public const string SubProtocol = "graphql-transport-ws";

        public static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(200);

        private readonly StandInServer _server;
        private readonly ConcurrentDictionary<string, CancellationTokenSource> _running = new ConcurrentDictionary<string, CancellationTokenSource>();
        private readonly SemaphoreSlim _sending = new SemaphoreSlim(1, 1);
        private WebSocket _socket;
        private IZIdentity _identity;

        public SubscriptionSocket(StandInServer server)
        {
            _server = server;
        }

        public async Task Run(HttpListenerContext http)
        {
            HttpListenerWebSocketContext ws = await http.AcceptWebSocketAsync(SubProtocol);
            _socket = ws.WebSocket;
            var buffer = new byte[64 * 1024];
            var text = new StringBuilder();
            try
            {
                while (_socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult received = await _socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (received.MessageType == WebSocketMessageType.Close)
                    {
                        break;
                    }
                    text.Append(Encoding.UTF8.GetString(buffer, 0, received.Count));
                    if (received.EndOfMessage)
                    {
                        await Receive(text.ToString());
                        text.Clear();
                    }
                }
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                foreach (CancellationTokenSource stop in _running.Values)
                {
                    stop.Cancel();
                }
                if (_socket.State == WebSocketState.Open || _socket.State == WebSocketState.CloseReceived)
                {
                    await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                }
            }
        }

        private async Task Receive(string text)
        {
            using JsonDocument message = JsonDocument.Parse(text);
            JsonElement root = message.RootElement;
            string type = root.TryGetProperty("type", out JsonElement t) ? t.GetString() : null;
            string id = root.TryGetProperty("id", out JsonElement i) ? i.GetString() : null;
            // Message types not matched here, and subscribe or complete without an id, are ignored
            // in this stub; the graphql-transport-ws protocol has the server close the socket with
            // 4400 for these.
            switch (type)
            {
                // A second connection_init identifies the caller again and is acknowledged again
                // here, where the protocol has the server close with 4429.
                case "connection_init":
                    try
                    {
                        JsonElement headers = root.TryGetProperty("payload", out JsonElement p) ? p : default;
                        _identity = await _server.Identify(Header(headers, StandInServer.AuthorizationHeader), Header(headers, StandInServer.ClientIdHeader));
                        await Send(new Dictionary<string, object> { ["type"] = "connection_ack" });
                    }
                    catch (Exception e)
                    {
                        await _socket.CloseOutputAsync((WebSocketCloseStatus)4403, e.Message, CancellationToken.None);
                    }
                    break;
                case "ping":
                    await Send(new Dictionary<string, object> { ["type"] = "pong" });
                    break;
                // Runs even before connection_init, with _identity still null, and drops without
                // reply a subscribe whose id is already running; the protocol closes the socket
                // with 4401 and 4409 for these.
                case "subscribe" when id != null:
                    var stop = new CancellationTokenSource();
                    string payload = root.TryGetProperty("payload", out JsonElement request) ? request.GetRawText() : "{}";
                    if (_running.TryAdd(id, stop))
                    {
                        _ = Task.Run(() => Stream(id, payload, stop.Token));
                    }
                    break;
                case "complete" when id != null:
                    if (_running.TryRemove(id, out CancellationTokenSource done))
                    {
                        done.Cancel();
                    }
                    break;
            }
        }

        private async Task Stream(string id, string payload, CancellationToken stop)
        {
            GraphRequest graph = null;
            try
            {
                graph = GraphRequest.FromJson(payload);
                ExecutionRequest request = _server.Prepare(_server.CreateContext(_identity), graph);
                int cursor = request.Plan.Method.Parameters.FindIndex(p => p.IsTopicCursor);
                if (cursor >= 0)
                {
                    request.Args[cursor] ??= "";
                }
                var flushing = new SemaphoreSlim(1, 1);
                async Task<bool> Flush()
                {
                    await flushing.WaitAsync(stop);
                    try
                    {
                        object value;
                        while ((value = await request.Resolve()) != null)
                        {
                            await Send(new Dictionary<string, object>
                            {
                                ["id"] = id,
                                ["type"] = "next",
                                ["payload"] = new Dictionary<string, object>
                                {
                                    ["data"] = new Dictionary<string, object> { [request.Plan.FieldName] = ZApiJson.ToOutput(request.Plan.TypeMap, value, request.Plan.Selection) },
                                },
                            });
                            object seen = ZDataModels.IdOf(value);
                            if (cursor < 0 || seen == null)
                            {
                                return false;
                            }
                            request.Args[cursor] = seen;
                        }
                        return true;
                    }
                    finally
                    {
                        flushing.Release();
                    }
                }
                var jams = _server.Services.GetService(typeof(IJamMessageDispatcher)) as JamMessages;
                using (cursor >= 0 ? jams?.Listen(Flush) : null)
                {
                    while (!stop.IsCancellationRequested && await Flush())
                    {
                        await Task.Delay(PollInterval, stop);
                    }
                }
                if (!stop.IsCancellationRequested)
                {
                    await Send(new Dictionary<string, object> { ["id"] = id, ["type"] = "complete" });
                }
            }
            catch (OperationCanceledException) when (stop.IsCancellationRequested)
            {
            }
            catch (Exception e)
            {
                using JsonDocument answer = JsonDocument.Parse(ExecutionRequest.WriteError(e, graph?.Field));
                await Send(new Dictionary<string, object>
                {
                    ["id"] = id,
                    ["type"] = "error",
                    ["payload"] = ZApiJson.ToPlain(answer.RootElement.GetProperty("errors")),
                });
            }
            finally
            {
                _running.TryRemove(id, out _);
            }
        }

        private async Task Send(Dictionary<string, object> message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(ZApiJson.Serialize(message));
            await _sending.WaitAsync();
            try
            {
                if (_socket.State == WebSocketState.Open)
                {
                    await _socket.SendAsync(bytes, WebSocketMessageType.Text, true, CancellationToken.None);
                }
            }
            finally
            {
                _sending.Release();
            }
        }

        private static string Header(JsonElement headers, string name)
        {
            if (headers.ValueKind != JsonValueKind.Object)
            {
                return null;
            }
            foreach (JsonProperty p in headers.EnumerateObject())
            {
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.Value.ValueKind == JsonValueKind.String)
                {
                    return p.Value.GetString();
                }
            }
            return null;
        }
    }
}
