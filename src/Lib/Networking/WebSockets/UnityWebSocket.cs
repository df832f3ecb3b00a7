/*
 * Wraps a ClientWebSocket for text messages. The callback given to SocketHandshake builds a fresh
 * socket with the subprotocol and headers each time it runs. Connect then starts a background loop
 * that joins frames into UTF-8 strings on a queue, which TryReceive drains. Send allows one write
 * at a time. A single cancellation source, tripped by Dispose, stops the handshake, waiting sends
 * and the receive loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Client;

namespace Lib.Networking.WebSockets
{
    /// <summary>
    /// A text WebSocket for subscriptions: opened through SocketHandshake under the app's
    /// transfer policy, received messages queued for the frame that takes them.
    /// </summary>
    public class UnityWebSocket : LogicBase, IZWebSocket
    {
        private readonly string _url;
        private readonly string _subProtocol;
        private readonly IReadOnlyDictionary<string, string> _headers;
        /// <summary>
        /// Written by the receive loop and read by TryReceive, possibly on different threads, hence
        /// a concurrent queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
        private readonly CancellationTokenSource _closed = new CancellationTokenSource();
        /// <summary>
        /// ClientWebSocket allows only one outstanding send, so concurrent Send calls wait here in
        /// turn.
        /// </summary>
        private readonly SemaphoreSlim _sending = new SemaphoreSlim(1, 1);
        private ClientWebSocket _socket;

        public UnityWebSocket(IZContext context, string url, string subProtocol, IReadOnlyDictionary<string, string> headers)
            : base(context)
        {
            _url = url;
            _subProtocol = subProtocol;
            _headers = headers;
        }

        public static IZWebSocket Create(IZContext context, string url, string subProtocol, IReadOnlyDictionary<string, string> headers) =>
            new UnityWebSocket(context, url, subProtocol, headers);

        public bool IsOpen => _socket?.State == WebSocketState.Open;

        public async ZTask Connect(CancellationToken cancellation)
        {
            // Linked so that either the caller's token or Dispose cancels the handshake.
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellation, _closed.Token);
            await SocketHandshake.OpenAsync(async token =>
            {
                // A ClientWebSocket connects only once, so each run disposes the previous socket
                // and starts from a new one.
                _socket?.Dispose();
                _socket = new ClientWebSocket();
                if (_subProtocol != null)
                {
                    _socket.Options.AddSubProtocol(_subProtocol);
                }
                // Null headers act as none.
                foreach (var header in _headers ?? new Dictionary<string, string>())
                {
                    _socket.Options.SetRequestHeader(header.Key, header.Value);
                }
                await _socket.ConnectAsync(new Uri(_url), token);
            }, TuneTransport.Policy, Log, linked.Token);
            ZContexts.Debug(Log, "[WS] open {url}", _url);
            // Started without awaiting, so Connect returns once the socket is open. The loop keeps
            // the socket it was given even if _socket is later replaced.
            ReceiveLoop(_socket).Forget();
        }

        public async ZTask Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // Dispose cancels the wait, so a Send queued behind another throws
            // OperationCanceledException once the socket is closed.
            await _sending.WaitAsync(_closed.Token);
            try
            {
                await _socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, _closed.Token);
            }
            finally
            {
                _sending.Release();
            }
        }

        public bool TryReceive(out string text) => _received.TryDequeue(out text);

        private async ZTask ReceiveLoop(ClientWebSocket socket)
        {
            // Messages longer than the 8 KB buffer arrive in pieces and are joined until
            // EndOfMessage. Example: 20,000 bytes may arrive as 8192, 8192 and 3616.
            var buffer = new byte[8192];
            var message = new List<byte>();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), _closed.Token);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        // A close from the server is answered with our own close, which ends the
                        // loop.
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        break;
                    }
                    message.AddRange(new ArraySegment<byte>(buffer, 0, result.Count));
                    if (result.EndOfMessage)
                    {
                        // Decoding only the whole message keeps any UTF-8 character that was split
                        // across reads intact.
                        _received.Enqueue(Encoding.UTF8.GetString(message.ToArray()));
                        message.Clear();
                    }
                }
            }
            catch (Exception e) when (e is WebSocketException or OperationCanceledException)
            {
                // Cancellation caused by Dispose is expected and not logged; only an unexpected
                // drop warns.
                if (!_closed.IsCancellationRequested)
                {
                    ZContexts.Warning(Log, e, "[WS] {url} lost", _url);
                }
            }
        }

        public override void Dispose()
        {
            // Makes a second Dispose skip cancelling and disposing again.
            if (!_closed.IsCancellationRequested)
            {
                _closed.Cancel();
                if (_socket?.State == WebSocketState.Open)
                {
                    // The close is sent without waiting, and the socket is disposed once it ends,
                    // whether it succeeded or failed.
                    _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None)
                        .ContinueWith(_ => _socket.Dispose());
                }
                else
                {
                    _socket?.Dispose();
                }
            }
            base.Dispose();
        }
    }
}
