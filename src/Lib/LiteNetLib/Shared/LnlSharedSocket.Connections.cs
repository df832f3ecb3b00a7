/*
 * Keeps one connection object per member id and maps LiteNetLib peers onto them. Outbound,
 * ConnectToMember filters a member's options by this socket's content type and optional
 * accessibility. It either adopts an earlier inbound peer that matches those options or starts an
 * attempt for every option. Inbound, OnPeerConnected finds the connection by peer or matches a
 * member by address, port and content type. Peers that match no member wait in _unknownPeers until
 * ConnectToMember claims them or they disconnect. Member-level connect and disconnect hooks fire
 * only when a connection's IsConnected flips, and received data is deserialized and passed to the
 * owning peer layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability.Logging;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using LiteNetLib;
using LiteNetLib.Utils;

namespace Lib.LiteNetLib.Shared;

public abstract class
    LnlSharedSocket<TMsg, TPacket, TSession, TMember, TC>
    : LnlSharedSocket<TMsg, TPacket, TSession, TMember>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
    where TC : LnlSharedConnection<TMsg, TPacket, TSession, TMember>
{
    /// <summary>
    /// Keyed by member id, so a member has at most one connection here. Entries are added by
    /// ConnectToMember and OnPeerConnected and removed in OnMemberDisconnected.
    /// </summary>
    public Dictionary<string, TC> Connections { get; } = new();

    public override int NumActiveConnections =>
        Connections.Values.Count(c => c.IsConnected);

    public override bool IsMemberConnected(string memberId) =>
        Connections.TryGetValue(memberId, out var c) && c.IsConnected;

    /// <summary>
    /// A member with no entry also counts as failed, which includes a member whose connection was
    /// removed on disconnect.
    /// </summary>
    public override bool IsMemberFailed(string memberId) =>
        !Connections.TryGetValue(memberId, out var c) || c.IsFailed;

    /// <summary>
    /// Create a connection for the appropriate type of member.
    /// </summary>
    protected abstract TC CreateConnection(TMember member);

    /// <summary>
    /// This is a linear scan that returns the first connection whose peers include this one, or
    /// null.
    /// </summary>
    public TC? GetConnectionForPeer(NetPeer peer) =>
        Connections.Values.FirstOrDefault(c => c.ContainsPeer(peer));

    public TC? GetConnectionForAddress(IPAddress address, int port) =>
        Connections.Values.FirstOrDefault(c => c.ContainsAddress(address, port));

    protected LnlSharedSocket(
        LnlShared<TMsg, TPacket, TSession, TMember> p2p, ZNetworkInterface networkInterface, string contentType)
        : base(p2p, networkInterface, contentType)
    {
    }

    private bool DoesMemberMatchPeer(TMember member, NetPeer peer) =>
        member.P2PConnectionOptions.Any(c =>
            c.ContentType == ContentType &&
            c.IpAddress == peer.Address.ToString() &&
            c.PortNumber == peer.Port);

    /// <summary>
    /// It throws ArgumentException for a member of another type. A null accessibility accepts
    /// options of any accessibility.
    /// </summary>
    public override void ConnectToMember(IZP2PMember mem, ZP2PAccessibility? accessibility = null)
    {
        if (mem is not TMember member)
            throw new ArgumentException($"{mem.GetType()} is not a {typeof(TMember)}");

        // Look through each connection option
        var options = member.P2PConnectionOptions
            .Where(o => o.ContentType == ContentType
                        && (!accessibility.HasValue || (accessibility.Value == o.Accessibility)))
            .ToList();
        // With no usable option, the method only warns and creates no connection entry.
        if (!options.Any())
        {
            ZContexts.Warning(Log, "[{tag}] no {ct} connection options for {member}", Tag, ContentType, member);
            return;
        }


        // Make sure we have a connection entry
        if (!Connections.ContainsKey(member.Id))
            Connections[member.Id] = CreateConnection(member);
        // Check any existing inbound connection attempts                    
        foreach (var pr in _unknownPeers.Keys.ToList())
        {
            if (!DoesMemberMatchPeer(member, pr))
                continue;
            // The age is only used in the log message.
            var age = ZEnv.Now - _unknownPeers[pr];
            ZContexts.Information(
                Log, "[{tag}] peer {peer} tried to connect {ago}ms ago; attaching to member {member}",
                Tag, pr, age.TotalMilliseconds, member
            );
            // Only the first matching unknown peer is adopted, and the return skips all outbound
            // attempts.
            OnPeerMemberConnected(pr, Connections[member.Id]);
            _unknownPeers.Remove(pr);
            return;
        }

        // Check for existing connection
        if (!Connections[member.Id].IsConnected)
        {
            ZContexts.Information(Log, "[{tag}] connecting to {member} {opt}", Tag, member,
                options.Select(o => o.ToString()));
            foreach (var option in options)
            {
                var ep = NetUtils.MakeEndPoint(option.IpAddress, option.PortNumber);
                Connections[member.Id].BeginAttempt(
                    NetManager.Connect(ep, (Session.Key)),
                    ep);
            }
        }
        else
        {
            ZContexts.Information(Log, "[{tag}] already connected to {member} (skipping outbound!)", Tag, member);
        }
    }

    /// <summary>
    /// The packet is serialized once. A null memberId sends to every connection entry whether or
    /// not it is connected, and SendStrategy is cast straight to DeliveryMethod. Sending is
    /// synchronous, so the returned task is already complete.
    /// </summary>
    public override Task SendPacket(TPacket packet, string? memberId = null)
    {
        var data = PacketSerializer.SerializePacketData(packet);
        var np = 0;
        foreach (var con in Connections.Values)
        {
            if ((memberId != null) && (con.Member.Id != memberId))
                continue;

            con.SendPacket(data, (DeliveryMethod)packet.SendStrategy);
            np += 1;
        }

        // Only a targeted send that reached no entry is warned about; a broadcast with no
        // connections is silent.
        if ((np == 0) && (memberId != null))
            ZContexts.Warning(Log, "[{tag}] no packets sent to {memberId}!", Tag, memberId);

        return Task.CompletedTask;
    }

    /// <summary>
    /// It returns null without a session or without a connection for the member. A null memberId
    /// means the host.
    /// </summary>
    public override ushort? GetPing(string? memberId = null)
    {
        if (Session is null)
            return null;
        if (memberId == null)
            memberId = Session.Host.Id;

        if (Connections.Values.FirstOrDefault(c => c.Member.Id == memberId) is not
            LnlSharedConnection<TMsg, TPacket, TSession, TMember> con)
            return null;

        return con.Ping;
    }

    /// <summary>
    /// This is a virtual hook; the host socket overrides it to report guests to the API.
    /// </summary>
    protected virtual void OnMemberConnected(TC connection)
    {
        P2P.OnMemberConnected(connection.Member);
    }

    public override void OnPeerConnected(NetPeer peer)
    {
        var con = GetConnectionForPeer(peer);
        if (con == null)
        {
            // If this is an unknown peer, try to match it to a member based on the IP
            if (P2P.Members.Values.FirstOrDefault(m => DoesMemberMatchPeer(m, peer)) is { } mem)
            {
                // Another address of a member that has a connection joins it; otherwise the member
                // gets a fresh connection.
                con = Connections.GetValueOrDefault(mem.Id) ?? (Connections[mem.Id] = CreateConnection(mem));
            }
            else
            {
                ZContexts.Information(
                    Log, "[{tag}] {type} peer {addr} {port} connected, but no member matched the IP! {members}",
                    Tag, GetType().Name, peer.Address, peer.Port, P2P.Members.Values.Select(m =>
                        m.Id + ": " + string.Join(", ", m.P2PConnectionOptions.Select(c => c.ToString()))));
                // The first-seen time is kept so ConnectToMember can log how long the peer waited.
                // A repeat connect overwrites it.
                _unknownPeers[peer] = ZEnv.Now;
                return;
            }
        }

        OnPeerMemberConnected(peer, con);
    }

    /// <summary>
    /// IsConnected is read before OnSuccess so the member-connected hook fires only on the
    /// false-to-true change, not for every extra peer.
    /// </summary>
    private void OnPeerMemberConnected(NetPeer peer, TC connection)
    {
        var wasConnected = connection.IsConnected;
        connection.OnSuccess(peer);

        // Log the acccessibility type
        var opt =
            connection.Member.P2PConnectionOptions.FirstOrDefault(c =>
                c.ContentType == ContentType
                && c.IpAddress == peer.Address.ToString()
                && c.PortNumber == peer.Port);
        // The option is looked up only for logging. A peer that matches no option is attached
        // without this log line.
        if (opt != null)
        {
            ZContexts.Information(
                Log, "[JAM-NET] {member} connected via {address}:{port} {accessibility}", connection.Member.Id,
                peer.Address, peer.Port, opt.Accessibility
            );
        }

        if (!wasConnected && connection.IsConnected)
        {
            OnMemberConnected(connection);
        }
    }

    /// <summary>
    /// The peer layer is told first, then the entry is removed, so a later ConnectToMember builds a
    /// fresh connection.
    /// </summary>
    protected virtual void OnMemberDisconnected(TC connection, NetPeer peer)
    {
        P2P.OnMemberDisconnected(connection.Member);
        Connections.Remove(connection.Member.Id);
    }

    public override void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
    {
        var con = GetConnectionForPeer(peer);
        // A disconnect for a peer with no connection just drops it from the unknown-peer list.
        if (con == null)
        {
            ZContexts.Debug(Log, "[{tag}] {type} peer {addr} {port} disconnected because {reason} " +
                                 "BUT there was no existing member!", Tag, GetType().Name,
                peer.Address, peer.Port, disconnectInfo.Reason);
            _unknownPeers.Remove(peer);
            return;
        }

        var wasConnected = con.IsConnected;
        con.OnDisconnected(peer, disconnectInfo);

        // The member-disconnected hook fires only when this disconnect turns IsConnected from true
        // to false.
        if (wasConnected && !con.IsConnected)
        {
            OnMemberDisconnected(con, peer);
        }
    }

    protected virtual void OnPingChange(TC connection, ushort ping)
    {
        connection.Ping = ping;
        P2P.OnMemberPing(connection.Member, ping);
    }

    /// <summary>
    /// Latency is clamped into the ushort range before storing. For example, -5 becomes 0 and 70000
    /// becomes 65535. Peers without a connection are ignored.
    /// </summary>
    public override void OnNetworkLatencyUpdate(NetPeer peer, int latency)
    {
        if (GetConnectionForPeer(peer) is not { } connection)
            return;

        if (latency < 0)
        {
            ZContexts.Warning(Log, "[{tag}] latency {latency} < zero!", Tag, latency);
            latency = 0;
        }

        if (latency > ushort.MaxValue)
        {
            ZContexts.Warning(Log, "[{tag}] latency {latency} > {max}", Tag, latency, ushort.MaxValue);
            latency = ushort.MaxValue;
        }

        OnPingChange(connection, (ushort)latency);
    }

    /// <summary>
    /// Errors are routed by endpoint address and port. For an unknown endpoint the error is only
    /// logged.
    /// </summary>
    public override void OnNetworkError(IPEndPoint endPoint, SocketError socketError)
    {
        if (GetConnectionForAddress(endPoint.Address, endPoint.Port) is not { } connection)
        {
            ZContexts.Information(Log, "[{tag}] unknown network error {error} via {ep}",
                Tag, socketError, endPoint);
            return;
        }

        connection.OnSocketError(endPoint.Address, endPoint.Port, socketError);
    }

    public override void OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber,
        DeliveryMethod deliveryMethod)
    {
        // The receive log is throttled to once every 10 seconds. On the first receive the null
        // timestamp falls back to DateTime.MinValue, so it logs at once.
        if ((ZEnv.Now - (_lastReceiveLog ?? DateTime.MinValue)).TotalSeconds > 10)
        {
            ZContexts.Debug(Log, "[{tag}] {type} received data: {cnt} bytes",
                Tag, GetType().Name, reader.AvailableBytes);
            _lastReceiveLog = ZEnv.Now;
        }
        // Data from a peer without a connection is dropped.
        var con = GetConnectionForPeer(peer);
        if (con == null)
        {
            return;
        }

        // All remaining bytes form one packet, which is deserialized with this socket's Context.
        var serializedPacket = reader.GetRemainingBytes();
        var packet = PacketSerializer.DeserializePacketData<TPacket>(Context, serializedPacket);
        P2P.OnPacket(con.Member, packet);
    }

    /// <summary>
    /// Unconnected messages are only logged; their content is ignored.
    /// </summary>
    public override void OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader,
        UnconnectedMessageType messageType)
    {
        ZContexts.Warning(
            Log, "[{tag}] {type} received unconnected data", Tag, GetType().Name);
    }

    /// <summary>
    /// This holds inbound peers that matched no member when they connected, with the time they were
    /// first seen.
    /// </summary>
    private readonly Dictionary<NetPeer, DateTime> _unknownPeers = new Dictionary<NetPeer, DateTime>();

    private DateTime? _lastReceiveLog;

    public override string ToString() =>
        $"<{Tag} {PortNumber} Connections={Connections.Count} >";

    /// <summary>
    /// Each connection is disposed before the base socket.
    /// </summary>
    public override void Dispose()
    {
        foreach (var con in Connections.Values)
        {
            con.Dispose();
        }

        base.Dispose();
    }
}
