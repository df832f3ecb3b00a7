/*
 * Coordinates a peer-to-peer session over one LiteNetLib socket per content type, plus a GraphQL
 * WebSocket subscription that delivers session and member changes. OpenSockets creates the sockets
 * and gathers their connection strings, and LoadSession or OpenSocket subscribes to the session.
 * Each WebSocket message refreshes the session, records the member, and asks every socket to
 * connect to a newly joined member. Update must be called repeatedly, because it drives both the
 * WebSocket and each socket's event polling. CloseSession tears everything down, setting
 * _isWebSocketClosing first so the resulting WebSocket state changes are not reported as a remote
 * close.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using JetBrains.Annotations;


namespace Lib.LiteNetLib.Shared
{
    public abstract class LnlShared<TMsg, TPacket, TSession, TMember, TS>
        : LnlShared<TMsg, TPacket, TSession, TMember>, IGraphQLWebSocketDelegate<TMsg>
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
        where TS : LnlSharedSocket<TMsg, TPacket, TSession, TMember>
    {
        /// <summary>
        /// Used by OpenSockets when no content type is passed in.
        /// </summary>
        private static string[] DefaultContentTypes = new string[] { "audio" };

        /// <summary>
        /// Holds one socket per content type. The keys also serve as the list of content types this
        /// instance can send on.
        /// </summary>
        private readonly Dictionary<string, TS> _socketMap = new Dictionary<string, TS>();
        /// <summary>
        /// Set during a local close so WebSocket state callbacks are ignored; cleared again when a
        /// new subscription opens.
        /// </summary>
        private bool _isWebSocketClosing;

        protected LnlShared(IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember> connectionDelegate) :
            base(connectionDelegate)
        {
        }

        protected abstract TS CreateSocket(ZNetworkInterface networkInterface, string contentType);

        /// <summary>
        /// Derives a log tag from the runtime type name by dropping "Lnl" and "Socket", cutting the
        /// generic arity suffix, and upper-casing, so a type named LnlFooSocket`1 logs as FOO.
        /// </summary>
        private string Tag => GetType().Name.Replace("Lnl", "").Replace("Socket", "").Split("`").First().ToUpperInvariant();

        public override bool IsMemberConnected([NotNull] string memberId)
            => _socketMap.Values.Any(s => s.IsMemberConnected(memberId));

        /// <summary>
        /// A member counts as failed only when every socket reports failure. With no sockets at
        /// all, All returns true, so the member counts as failed.
        /// </summary>
        private bool IsMemberFailed(string memberID)
            => _socketMap.Values.All(s => s.IsMemberFailed(memberID));

        /// <summary>
        /// Polls until some socket connects the member or all sockets have failed. It returns true
        /// only if the member is connected and not failed everywhere; for example, one socket
        /// connected and another failed gives true.
        /// </summary>
        protected async Task<bool> WaitForConnection([NotNull] string memberId)
        {
            await Tasks.WaitUntil(() => IsMemberConnected(memberId) || IsMemberFailed(memberId));

            return IsMemberConnected(memberId) &&
                   !IsMemberFailed(memberId);
        }

        private List<string> ContentTypes => _socketMap.Keys.ToList();

        private IGraphQlWebSocket<TMsg> WebSocket { get; set; }

        public bool IsRunning => _socketMap.Any(p => p.Value.IsRunning);

        /// <summary>
        /// Returns the first ping found in dictionary enumeration order, or null when no socket has
        /// a value.
        /// </summary>
        public ushort? GetPing(string memberId = null)
            => _socketMap.Select(s => s.Value.GetPing(memberId)).FirstOrDefault(v => v.HasValue);

        /// <summary>
        /// Subscribes at most once: a non-null WebSocket makes later calls no-ops until
        /// CloseSession clears it.
        /// </summary>
        protected async Task OpenSocket(string sessionKey)
        {
            if (WebSocket != null) return;
            _isWebSocketClosing = false;
            WebSocket = await Api.SubscribeToSession(sessionKey, this);
            ConnectionState = ZP2PConnectionState.WaitingForPeer;
        }

        /// <summary>
        /// With null, it reloads the current session by its key and requires Session to be set;
        /// otherwise it applies the given session. Either way it then subscribes using Session.Key
        /// and returns the Session property rather than the argument.
        /// </summary>
        protected async Task<TSession> LoadSession(TSession session)
        {
            if (session == null)
            {
                if (Session == null) throw new System.NullReferenceException(nameof(Session));
                await Api.LoadSessionByKey(Session.Key);
            }
            else
            {
                await OnSessionUpdated(session);
            }
            await OpenSocket(Session.Key);
            return Session;
        }

        protected async Task<List<string>> OpenSockets(params string[] contentTypes)
        {
            ConnectionState = ZP2PConnectionState.OpeningConnection;

            // Checked before any socket is created, so an unreachable device leaves the socket map
            // untouched.
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
                throw new System.SystemException("No internet connection!");
            
            ZNetworkInterface networkInterface = await ConnectionDelegate.ChooseNetworkInterface();
            // An empty argument list falls back to the default audio socket.
            string[] ct = contentTypes.Any() ? contentTypes : DefaultContentTypes;

            List<string> connectionStrings = new List<string>();
            foreach (var contentType in ct)
            {
                // A repeated content type replaces the map entry with a new socket, and its
                // connection strings are added to the list again.
                _socketMap[contentType] = CreateSocket(networkInterface, contentType);
                connectionStrings.AddRange(_socketMap[contentType].ConnectionStrings);
            }
            Log.Information( "[{tag}] connection strings: {strs}", Tag, connectionStrings);
            
            return connectionStrings;
        }

        protected void ConnectToMember(IZP2PMember member)
        {
            foreach (var socket in _socketMap.Values)
                socket.ConnectToMember(member, ConnectionAccessibility);
        }

        public void Update()
        {
            WebSocket?.Update();
            // Iterates over a copy so the loop is unaffected if the map changes while sockets poll
            // their events.
            foreach (var socket in _socketMap.Values.ToList())
                socket.Update();
        }

        /// <summary>
        /// Ignores the session host and this client rejoining; any other member gets a connection
        /// attempt on every socket. Session and its Host must be non-null here.
        /// </summary>
        protected virtual void OnMemberJoined([NotNull] TMember member)
        {
            if (member.Id == Session.Host.Id)
            {
                Log.Warning("[{tag}] host re-joining...?", Tag);
                return;
            }

            if (member.Id == Self?.Id)
            {
                Log.Warning("[{tag}] self re-joining...?", Tag);
                return;
            }

            Log.Information("[{tag}] new member is joining: {memberId} ({connectionOptions})", Tag, member.Id,
                member.P2PConnectionOptions.Select(c => c.ToString()));
            
            ConnectToMember(member);
        }

        public Task SendPacket(TPacket packet, string memberId = null)
        {
            // Packets always go to the audio socket, whatever the packet type. With no audio
            // socket, the packet is dropped with a warning and a completed task is returned.
            var contentType = "audio";

            if (!ContentTypes.Contains(contentType))
            {
                Log.Warning("[{tag}] cannot send {type} because no sockets for {contentType}", Tag, packet.GetType().Name, contentType);
                return Task.CompletedTask;
            }
            return _socketMap[contentType].SendPacket(packet, memberId);
        }

        /// <summary>
        /// Applies the session first so member handling sees the latest state. A new member is
        /// stored and connected to, while an existing one is only stored and updated. A closed
        /// session is then reported as ended by the host.
        /// </summary>
        private async Task HandleWebSocketData(TMsg data)
        {   
            await OnSessionUpdated(data.Session);

            if (data.IsNewMember)
            {
                Members[data.Member.Id] = data.Member;
                OnMemberJoined(data.Member);
            }
            else if (data.Member != null)
            {
                Members[data.Member.Id] = data.Member;
                OnMemberUpdated(data.Member);
            }

            if (data.IsSessionClosed) OnRemoteClosed(P2PCloseReason.HostEnded);
        }

        /// <summary>
        /// Messages without a session are logged and dropped. Handling is not awaited, so this
        /// callback returns before the session update completes.
        /// </summary>
        public void OnGraphQLWebSocketData(TMsg data)
        {
            if (data.Session == null)
            {
                Log.Warning("[{tag}] WebSocket NULL SESSION type {type} data: {data}", Tag, data, data);
                return;
            }
#pragma warning disable CS4014
            HandleWebSocketData(data).Forget();
#pragma warning restore CS4014
        }

        public void OnGraphQLWebSocketState(GqlWebSocketState state)
        {
            // Ignored during a local close, so disposing the WebSocket does not trigger
            // OnRemoteClosed.
            if (_isWebSocketClosing) return;
            
            Log.Debug("[{tag}] GraphQL WebSocket state: {state}", Tag, state);
            // Any of these four terminal states is treated as losing the server connection.
            if (state == GqlWebSocketState.Closed || state == GqlWebSocketState.Error || state == GqlWebSocketState.MaxAttempts || state == GqlWebSocketState.StartFailed)
            {
                Log.Information("[{tag}] CLOSING for GraphQL WebSocket state: {state}", Tag, state);
                OnRemoteClosed(P2PCloseReason.ServerConnectionLost);
            }
        }

        /// <summary>
        /// Lists running sockets as active connections/port; for example, two connections on port
        /// 9050 gives [2/9050].
        /// </summary>
        private string SocketStrings => "[" +
            string.Join(", ", _socketMap.Values.Where(s => s.IsRunning).Select(s => $"{s.NumActiveConnections}/{s.PortNumber}")) + "]";

        public override string ToString() => $"<{Tag} GQL={WebSocket?.State} UDP={SocketStrings} />";

        protected virtual void OnAllConnectionsClosed()
        {
        }

        /// <summary>
        /// After the base handling, fires OnAllConnectionsClosed once no socket has an active
        /// connection; this also holds when there are no sockets.
        /// </summary>
        public override void OnMemberDisconnected(TMember member)
        {
            base.OnMemberDisconnected(member);
            if (!_socketMap.Values.Any(s => s.NumActiveConnections > 0)) OnAllConnectionsClosed();
        }

        /// <summary>
        /// Raises the closing flag before disposing the WebSocket so its state changes are ignored.
        /// Sockets are disposed from a copy before the map is cleared, which leaves IsRunning false
        /// and lets OpenSocket subscribe again.
        /// </summary>
        public override void CloseSession()
        {
            _isWebSocketClosing = true;
            Api.Reset();
            WebSocket?.Dispose();
            WebSocket = null;

            foreach (var socket in _socketMap.Values.ToList())
                socket.Dispose();
            _socketMap.Clear();
            
            ConnectionState = ZP2PConnectionState.Closed;
        }

        public override void Dispose()
        {
            Log.Information("[LNL] {tag} disposing...", Tag);
            // Closes first so the sockets and the subscription are released before base disposal.
            CloseSession();
            base.Dispose();
        }
    }
}
