/*
 * Tracks one logical connection to a remote member, which may be attempted over several endpoints
 * at once. BeginAttempt stores each attempt's NetPeer under its address:port key, and the socket
 * routes LiteNetLib callbacks here through OnSuccess, OnDisconnected and OnSocketError after
 * checking ContainsAddress or ContainsPeer. The first successful peer becomes ConnectedPeer and is
 * used for sending. When no attempt is still outgoing and none has succeeded, FailedAt is stamped,
 * and IsFailed turns true after a one-second grace period. Dispose sets a flag that turns the
 * callbacks into no-ops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using JetBrains.Annotations;
using LiteNetLib;

namespace Lib.LiteNetLib.Shared
{
    /// <summary>
    /// A base class to represent a LiteNetLib connection between this client and a P2P member.
    /// </summary>
    public abstract class LnlSharedConnection<TMsg, TPacket, TSession, TMember> : TransientObject
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        /// <summary>
        /// Grace period between the last attempt ending and IsFailed reporting true.
        /// </summary>
        private const double FailureTimeoutSeconds = 1.0;
        private bool _isDisposing;
        /// <summary>
        /// Keyed by address:port, holding the latest NetPeer seen for that endpoint; readers check
        /// values for null before use.
        /// </summary>
        private Dictionary<string, NetPeer> Peers { get; } = new Dictionary<string, NetPeer>();

        protected string Tag => GetType().Name.Replace("Lnl", "").Replace("Connection", "").Split("`").First().ToUpperInvariant();
        
        #region Properties
        
        /// <summary>
        /// Member that this connection is to.
        /// </summary>
        [NotNull]
        public TMember Member { get; private set; }
        
        /// <summary>
        /// Peer that we are connected to, null if this connection claims not to be connected.
        /// </summary>
        [CanBeNull]
        private NetPeer ConnectedPeer { get; set; }
        
        [NotNull]
        public LnlSharedSocket<TMsg, TPacket, TSession, TMember> Socket { get; private set; }
        
        [CanBeNull]
        private DateTime? FailedAt { get; set; }
        /// <summary>
        /// True only once FailureTimeoutSeconds has elapsed since FailedAt; for example, a stamp
        /// 0.4 s ago gives false and one 1.2 s ago gives true.
        /// </summary>
        public bool IsFailed => FailedAt.HasValue && (ZEnv.Now - FailedAt.Value).TotalSeconds >= FailureTimeoutSeconds;

        /// <summary>
        /// True if this connections has completed its connection attempt.
        /// </summary>
        public bool IsConnected => ConnectedPeer != null;
        
        /// <summary>
        /// Latency we are experiencing on this connection.
        /// </summary>

        public ushort? Ping { get; internal set; }

        /// <summary>
        /// Counts tracked peers that are connected, including those in EndPointChange; this can
        /// exceed one if several attempts succeeded.
        /// </summary>
        public int ConnectionCount => Peers.Values.Count(p => p != null && 
            (p.ConnectionState == ConnectionState.Connected || p.ConnectionState == ConnectionState.EndPointChange));
        
        #endregion
        
        #region Constructor
        
        protected LnlSharedConnection([NotNull] TMember member, [NotNull] LnlSharedSocket<TMsg, TPacket, TSession, TMember> socket) :
            base(member.Context)
        {
            Member = member;
            Socket = socket;
        }
        
        # endregion
        
        public override string ToString() =>
            $"<{Tag} Conn={(IsFailed ? "FAILED" : ConnectedPeer?.ToString() + " x" + ConnectionCount)} to={Member} />";

        #region Packet Processing

        /// <summary>
        /// Sends only through ConnectedPeer. Before a success, or after that peer disconnects, the
        /// data is dropped with a log line.
        /// </summary>
        public void SendPacket([NotNull] byte[] data, DeliveryMethod method)
        {
            if (ConnectedPeer == null)
            {
                Log.Information( "[{tag}] cannot send to {connection} because they are not connected", Tag, this);
                return;
            }
            ConnectedPeer.Send(data, method);
        }
        
        #endregion

        #region Peer State
        
        /// <summary>
        /// Does nothing once connected. Otherwise, if no tracked peer is still Outgoing, it stamps
        /// FailedAt; ??= keeps the first stamp so later failures do not restart the grace period.
        /// </summary>
        private void CheckFailure([NotNull] IPAddress address, int port, [NotNull] string reason)
        {
            if (IsConnected)
                return;
            
            var states = Peers.Values.Select(p => p?.ConnectionState).ToList();
            var any = states.Any(s => s == ConnectionState.Outgoing);
            Log.Information("[{tag}] {peer}:{port} ({connection}) attempt: {reason}; states: {states}", Tag, address, port, this, reason, 
                states);
            
            if (!any)
            {
                FailedAt ??= ZEnv.Now;
            }
        }
        
        /// <summary>
        /// Returns false for endpoints this connection never tracked, so the caller can treat the
        /// error as belonging elsewhere; while disposing, it claims the error without acting. An
        /// error on the connected endpoint is only logged, while any other may mark failure.
        /// </summary>
        public bool OnSocketError(IPAddress address, int port, SocketError socketError)
        {
            if (!ContainsAddress(address, port))
                return false; // unknown connection, ignore

            if (_isDisposing) return true;
            
            if (ConnectedPeer != null && ConnectedPeer.Address.Equals(address) && ConnectedPeer.Port == port)
            {
                Log.Information("[{tag}] {address}:{port} ({connection}) socket error: {error}", Tag, address, port, this, socketError);
            }
            else
            {
                CheckFailure(address, port, $"socket error {socketError}");
            }
            return true;
        }
        
        public void OnDisconnected([NotNull] NetPeer peer, DisconnectInfo info)
        {
            if (_isDisposing) return;
            
            // Stores the peer under its endpoint, replacing the attempt entry, so its state is
            // current for CheckFailure.
            Peers[GetAddressKey(peer.Address, peer.Port)] = peer;
            // Losing the connected peer clears ConnectedPeer without stamping FailedAt, so
            // IsConnected turns false while IsFailed is left to later failure checks.
            if (ConnectedPeer != null && ArePeersSameAddress(ConnectedPeer, peer))
            {
                Log.Information("[{tag}] {peer} ({connection}) disconnected: {reason} ({code})", Tag, peer, this, info.Reason, info.SocketErrorCode);
                ConnectedPeer = null;
                return;
            }
            CheckFailure(peer.Address, peer.Port, $"disconnected {info.Reason} ({info.SocketErrorCode})");
        }
        
        /// <summary>
        /// The first success wins and becomes ConnectedPeer; a success from another endpoint is
        /// logged and only tracked. Any success clears FailedAt.
        /// </summary>
        public void OnSuccess([NotNull] NetPeer peer)
        {
            if (_isDisposing) return;
            
            Peers[GetAddressKey(peer.Address, peer.Port)] = peer;
            if (ConnectedPeer == null)
            {
                ConnectedPeer = peer;
                Log.Information("[{tag}] {connection} succeeded", Tag, this);
            }
            else if (!ArePeersSameAddress(peer, ConnectedPeer))
            {
                Log.Information("[{tag}] {connection} ignoring double-connect from {peer}", Tag, this, peer);
            }
            FailedAt = null;
        }
        
        /// <summary>
        /// Disconnects every tracked peer whose endpoint differs from the one being kept.
        /// </summary>
        private void CloseOtherAttempts([NotNull] NetPeer exceptAttempt)
        {
            foreach (var peer in Peers.Values)
                if (peer != null && !ArePeersSameAddress(peer, exceptAttempt))
                    peer.Disconnect();
        }

        #endregion
        
        #region Address Tracking
        
        public bool ContainsAddress(IPAddress address, int port) => Peers.ContainsKey(GetAddressKey(address, port));
        
        public bool ContainsPeer([NotNull] NetPeer peer) => ContainsAddress(peer.Address, peer.Port);
        
        /// <summary>
        /// Compares endpoints by address and port rather than by NetPeer reference.
        /// </summary>
        private static bool ArePeersSameAddress([NotNull] NetPeer left, [NotNull] NetPeer right) =>
            left.Address.Equals(right.Address) && left.Port == right.Port;

        /// <summary>
        /// Registers an attempt before it connects, so later errors for that endpoint are
        /// recognised by ContainsAddress.
        /// </summary>
        public void BeginAttempt([NotNull] NetPeer peer, [NotNull] IPEndPoint endPoint)
        {
            Peers[GetAddressKey(endPoint.Address, endPoint.Port)] = peer;
        }
        
        /// <summary>
        /// The key is the address text, a colon and the port; IPv6 addresses are not bracketed, but
        /// keys are only compared, never parsed back.
        /// </summary>
        [NotNull] 
        private string GetAddressKey(IPAddress ipAddress, int port) => $"{ipAddress}:{port}";

        #endregion
        
        /// <summary>
        /// Setting the flag first makes later peer callbacks return early during and after
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            _isDisposing = true;
            base.Dispose();
        }
    }
}
