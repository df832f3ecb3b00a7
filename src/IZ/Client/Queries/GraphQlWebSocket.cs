/*
 * Runs one GraphQL subscription over a text socket. Start opens the socket, sends connection_init
 * with the request headers and reads messages until the server acknowledges; the acknowledgement
 * sends the subscribe message. The owner must then call Update regularly: it reads later messages,
 * reopens a dropped socket and replays queued events, so data and state changes reach the delegate
 * only from Update. Dispose cancels the shared token, which stops retries, then completes the
 * subscription and closes the socket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using IZ.Core.Api;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Client.Queries
{
    /// <summary>
    /// One subscription over the graphql-transport-ws protocol: init with the request headers,
    /// subscribe once acknowledged, then each "next" read into T. A dropped socket is opened again
    /// up to MaxAttempts times. Messages and states reach the delegate from Update.
    /// </summary>
    public class GraphQlWebSocket<T> : LogicBase, IGraphQlWebSocket<T>
    {
        public const string SubProtocol = "graphql-transport-ws";

        /// <summary>
        /// An acknowledged connection resets the attempt count, so a later drop gets three fresh
        /// attempts.
        /// </summary>
        public const int MaxAttempts = 3;

        private readonly ExecutionResult _request;
        private readonly Func<JsonElement, T> _read;
        private readonly IGraphQLWebSocketDelegate<T> _receiver;
        /// <summary>
        /// Holds delegate calls from Receive and SetState, which can run inside the async Open as
        /// well as in Update; the delegate is invoked only when Update drains the queue.
        /// </summary>
        private readonly ConcurrentQueue<Action> _events = new ConcurrentQueue<Action>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private IZWebSocket _socket;
        /// <summary>
        /// Counts opens since the last acknowledgement.
        /// </summary>
        private int _attempts;
        /// <summary>
        /// Set by connection_ack; ends the wait in Open and decides whether Dispose sends complete.
        /// </summary>
        private bool _acknowledged;

        public GraphQlWebSocket(ExecutionResult request, Func<JsonElement, T> read, IGraphQLWebSocketDelegate<T> receiver)
            : base(request.Context)
        {
            _request = request;
            _read = read;
            _receiver = receiver;
        }

        public GqlWebSocketState State { get; private set; } = GqlWebSocketState.Connecting;

        public string Url => ZQueries.GetSocketUrl(Context);

        /// <summary>Completes once the subscription is sent (or the socket could not open).</summary>
        public ZTask Start() => Open();

        private async ZTask Open()
        {
            // Every call, including retries and reopenings after a drop, counts as one attempt and
            // starts unacknowledged.
            _attempts++;
            _acknowledged = false;
            SetState(GqlWebSocketState.Connecting);
            try
            {
                // A reopen disposes the previous socket before replacing it.
                _socket?.Dispose();
                _socket = ZQueries.CreateSocket(Context, Url, SubProtocol);
                await _socket.Connect(_stop.Token);
                await _socket.Send(ZApiJson.Serialize(new Dictionary<string, object>
                {
                    ["type"] = "connection_init",
                    ["payload"] = ZQueries.GetHeaders(Context),
                }));
                // Returns once the ack arrives or the socket closes; the loop stops reading at the
                // ack, so later messages wait for Update.
                await ZTask.WaitUntil(() =>
                {
                    while (!_acknowledged && _socket.TryReceive(out string text))
                    {
                        Receive(text);
                    }
                    return _acknowledged || !_socket.IsOpen;
                }, _stop.Token);
            }
            catch (Exception e) when (!_stop.IsCancellationRequested)
            {
                // Only failures while not disposed land here; cancellation from Dispose is not
                // caught.
                ZContexts.Warning(Log, e, "[WS] {op} could not open (attempt {n})", _request.OperationName, _attempts);
                // With MaxAttempts 3, failures on attempts one and two report StartFailed and
                // retry after a wait of 1000 times the attempt count (1000, then 2000); a third
                // failure reports MaxAttempts and stops.
                SetState(_attempts >= MaxAttempts ? GqlWebSocketState.MaxAttempts : GqlWebSocketState.StartFailed);
                if (_attempts < MaxAttempts)
                {
                    await ZTask.Delay(1000 * _attempts);
                    // The retry is awaited, so Start completes only after a later attempt finishes
                    // or all fail.
                    await Open();
                }
            }
        }

        public void Update()
        {
            while (_socket != null && _socket.TryReceive(out string text))
            {
                Receive(text);
            }
            // Only a socket that closes after the subscription was opened counts as a drop, and
            // not once Dispose has cancelled the token.
            if (_socket != null && !_socket.IsOpen && State == GqlWebSocketState.Open && !_stop.IsCancellationRequested)
            {
                ZContexts.Warning(Log, "[WS] {op} dropped", _request.OperationName);
                if (_attempts < MaxAttempts)
                {
                    // Reopening runs in the background; its state changes arrive through the queue
                    // on later Update calls.
                    Open().Forget();
                }
                else
                {
                    SetState(GqlWebSocketState.MaxAttempts);
                }
            }
            // Delegate calls happen here, on the caller of Update, in the order they were queued.
            while (_events.TryDequeue(out Action e))
            {
                e();
            }
        }

        private void Receive(string text)
        {
            using JsonDocument message = JsonDocument.Parse(text);
            JsonElement root = message.RootElement;
            // A message without a type matches no case and is ignored.
            string type = root.TryGetProperty("type", out JsonElement t) ? t.GetString() : null;
            switch (type)
            {
                case "connection_ack":
                    _acknowledged = true;
                    // The subscription id is the operation name; Dispose's complete message reuses
                    // it.
                    _socket.Send(ZApiJson.Serialize(new Dictionary<string, object>
                    {
                        ["id"] = _request.OperationName,
                        ["type"] = "subscribe",
                        ["payload"] = new Dictionary<string, object>
                        {
                            ["query"] = _request.Document,
                            ["operationName"] = _request.OperationName,
                            ["variables"] = _request.Variables,
                        },
                    })).Forget();
                    // The retry count is reset only after a successful handshake.
                    _attempts = 0;
                    SetState(GqlWebSocketState.Open);
                    break;
                case "ping":
                    _socket.Send("{\"type\":\"pong\"}").Forget();
                    break;
                case "next":
                    JsonElement payload = root.GetProperty("payload");
                    // A payload with errors logs only the first message and sets Error; its data
                    // is not delivered.
                    List<GraphError> errors = ExecutionResult.ReadErrors(payload);
                    if (errors.Count > 0)
                    {
                        ZContexts.Warning(Log, "[WS] {op} error: {message}", _request.OperationName, errors[0].Message);
                        SetState(GqlWebSocketState.Error);
                    }
                    else if (payload.TryGetProperty("data", out JsonElement data) && data.ValueKind == JsonValueKind.Object
                             && data.TryGetProperty(_request.Plan.FieldName, out JsonElement value))
                    {
                        // The item is read now, while the parsed document is still alive; only the
                        // delegate call is deferred.
                        T item = _read(value);
                        _events.Enqueue(() => _receiver.OnGraphQLWebSocketData(item));
                    }
                    break;
                case "error":
                    ZContexts.Warning(Log, "[WS] {op} refused: {payload}", _request.OperationName, root.GetRawText());
                    SetState(GqlWebSocketState.Error);
                    break;
                case "complete":
                    SetState(GqlWebSocketState.Closed);
                    break;
            }
        }

        private void SetState(GqlWebSocketState state)
        {
            // Repeated states are not queued again, so two error messages in a row yield one
            // OnGraphQLWebSocketState(Error).
            if (State == state)
            {
                return;
            }
            State = state;
            _events.Enqueue(() => _receiver.OnGraphQLWebSocketState(state));
        }

        public override void Dispose()
        {
            if (!_stop.IsCancellationRequested)
            {
                // Cancelling first makes Open's catch filter false and Update skip its drop check,
                // so no reopen races the close.
                _stop.Cancel();
                // Complete is sent only when subscribe was sent, that is, after the
                // acknowledgement.
                if (_socket?.IsOpen == true && _acknowledged)
                {
                    _socket.Send(ZApiJson.Serialize(new Dictionary<string, object> { ["id"] = _request.OperationName, ["type"] = "complete" })).Forget();
                }
                _socket?.Dispose();
                // Set directly rather than through SetState, so no state event is queued for the
                // delegate.
                State = GqlWebSocketState.Closed;
            }
            base.Dispose();
        }
    }
}
