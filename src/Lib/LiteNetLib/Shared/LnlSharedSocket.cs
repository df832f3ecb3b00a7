/*
 * Wraps one LiteNetLib NetManager that listens on a chosen network interface for a single content
 * type and acts as its event listener. The constructor starts the manager, settles the bound port,
 * and builds the connection strings that the owning LnlShared publishes. Update must be called
 * repeatedly, because LiteNetLib delivers the listener callbacks from PollEvents. Incoming
 * connection requests are accepted only when they carry the current session key, and the remaining
 * network events are left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using JetBrains.Annotations;
using LiteNetLib;
using LiteNetLib.Utils;
using UnityEngine;

namespace Lib.LiteNetLib.Shared
{
    public abstract class LnlSharedSocket<TMsg, TPacket, TSession, TMember> : TransientObject, IZP2PSocket,
        INetEventListener
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        protected readonly NetManager NetManager;
        /// <summary>
        /// Fresh default settings per socket, supplying the manager's timing and retry values.
        /// </summary>
        private ZP2PConnectionSettings Settings { get; } = new ZP2PConnectionSettings();
        private IZPacketSerializer _serializer;
        
        #region Properties
        
        public TSession Session => P2P.Session;

        // ReSharper disable once MemberCanBePrivate.Global
        protected string Tag => GetType().Name.Replace("Lnl", "").Replace("Socket", "").Split("`").First().ToUpperInvariant();
        
        [NotNull]
        public ZNetworkInterface NetworkInterface { get; private set; }

        [NotNull, ItemNotNull]
        public List<string> ConnectionStrings { get; private set; }
        
        [NotNull]
        public string ContentType { get; private set; }

        public abstract int NumActiveConnections { get; }
        
        /// <summary>
        /// Reports 0 rather than null when there is no manager.
        /// </summary>
        [CanBeNull]
        public ushort? PortNumber => (ushort)(NetManager?.LocalPort ?? 0);

        [CanBeNull]
        public abstract ushort? GetPing(string memberId = null);

        public bool IsRunning => NetManager?.IsRunning ?? false;
        
        [NotNull]
        protected LnlShared<TMsg, TPacket, TSession, TMember> P2P { get; private set; }
        
        [NotNull]
        protected IZPacketSerializer PacketSerializer => _serializer ??= ZContexts.GetRequiredService<IZPacketSerializer>(Context);
        #endregion

        public abstract bool IsMemberConnected(string memberId);
        
        public abstract bool IsMemberFailed(string memberId);

        public abstract void ConnectToMember(IZP2PMember member, ZP2PAccessibility? accessibility = null);
        
        public abstract Task SendPacket(TPacket packet, string memberId = null);
        
        #region Constructor

        protected LnlSharedSocket([NotNull] LnlShared<TMsg, TPacket, TSession, TMember> p2p, ZNetworkInterface networkInterface, string contentType) : 
            base(p2p.Context)
        {
            P2P = p2p;
            ContentType = contentType;

            NetworkInterface = networkInterface;

            NetManager = new NetManager(this)
            {
                AutoRecycle = true,
                ReconnectDelay = (int)Settings.ReconnectDelay.TotalMilliseconds,
                PingInterval = (int)Settings.PingInterval.TotalMilliseconds,
                DisconnectTimeout = (int)Settings.ConnectionTimeout.TotalMilliseconds,
                MaxConnectAttempts = Settings.MaxConnectAttempts,
                IPv6Enabled = true
            };
            // Listens on both the IPv4 and IPv6 addresses of the interface; a failed start aborts
            // construction.
            if (!NetManager.Start(networkInterface.ListenIPv4, networkInterface.ListenIPv6, networkInterface.BindPort))
                throw new SystemException($"Failed to start NetManager for {networkInterface}");

            // A BindPort of 0 lets the system pick a port, which is then written back into the
            // interface object passed in. Any other mismatch means the requested port was not
            // obtained, and construction fails.
            if (NetManager.LocalPort != networkInterface.BindPort)
            {
                if (networkInterface.BindPort == 0)
                {
                    networkInterface.BindPort = (ushort)NetManager.LocalPort;
                }
                else
                {
                    throw new SystemException($"Listening on {NetManager.LocalPort} not {networkInterface.BindPort}");
                }
            }

            // Connection strings come from the interface and content type; getting none at all is
            // treated as fatal.
            ConnectionStrings = networkInterface.GetConnectionOptions(contentType);
            if (!ConnectionStrings.Any()) throw new SystemException("Could not determine IP addresses for connection options");
        }
        
        # endregion

        /// <summary>
        /// LiteNetLib queues network events, and polling here runs the listener callbacks below on
        /// the caller's thread.
        /// </summary>
        public void Update()
        {
            if (NetManager == null)
                return;
            NetManager.PollEvents();
        }

        #region Local Network

        /// <summary>
        /// Matches a member whose advertised connection options include this exact ip and port,
        /// returning the first match in Members or null if none.
        /// </summary>
        [CanBeNull]
        protected TMember FindMemberByIp([NotNull] string ip, uint port) => P2P.Members.Values.FirstOrDefault(m =>
            m.P2PConnectionOptions.Any(o => o.IpAddress == ip && o.PortNumber == port));
        
        #endregion

        #region Cleanup
        
        /// <summary>
        /// Stopping the manager disconnects its peers and closes its sockets before base disposal.
        /// </summary>
        public override void Dispose()
        {
            NetManager?.Stop();
            base.Dispose();
        }

        #endregion

        #region INetEventHandler

        /// <summary>
        /// Without a session, the request is neither accepted nor rejected. Otherwise the first
        /// string in the request data must equal the session key, and any other value is rejected.
        /// </summary>
        public void OnConnectionRequest(ConnectionRequest request)
        {
            if (Session == null)
            {
                Log.Warning("[{tag}] got a connection request without a session", Tag);
                return;
            }

            string key = request.Data.GetString();
            if (key != Session.Key)
            {
                Log.Warning("[{tag}] received invalid session key: {key}", Tag, key);
                request.Reject();
                return;
            }
            request.Accept();
        }

        public abstract void OnPeerConnected(NetPeer peer);

        public abstract void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo);

        public abstract void OnNetworkError(IPEndPoint endPoint, SocketError socketError);

        public abstract void OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber,
            DeliveryMethod deliveryMethod);

        public abstract void OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader,
            UnconnectedMessageType messageType);

        public abstract void OnNetworkLatencyUpdate(NetPeer peer, int latency);

        /// <summary>
        /// Delivery and address-change notifications need no handling here.
        /// </summary>
        public void OnMessageDelivered(NetPeer peer, object userData)
        {
        }

        public void OnPeerAddressChanged(NetPeer peer, IPEndPoint previousAddress)
        {
        }

        #endregion
    }
}
