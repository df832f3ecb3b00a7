/*
 * A host-side socket that reports each guest's connection changes to the API as well as to the
 * shared handling. On connect it sends the member id, true and the current ping, and on disconnect
 * it sends false with no ping. In both cases the base handler runs after the API call is started.
 */
using IZ.Core.Contexts;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using LiteNetLib;
using Lib.LiteNetLib.Shared;

namespace Lib.LiteNetLib.Host;

public class
    LnlHostSocket<TMsg, TPacket, TSession, TMember>
    : LnlSharedSocket<TMsg, TPacket, TSession, TMember, LnlHostConnection<TMsg, TPacket, TSession, TMember>>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
{
    protected override void OnMemberConnected(LnlHostConnection<TMsg, TPacket, TSession, TMember> connection)
    {
        ZContexts.Information(Log, "[{tag}] flagging {member} as connected!", Tag, connection.Member);
        // The UpdateGuest task is not awaited, so this network event handler carries on without
        // waiting for the API.
        P2P.Api.UpdateGuest(connection.Member.Id, true, connection.Ping).Forget();
        base.OnMemberConnected(connection);
    }

    protected override void OnMemberDisconnected(LnlHostConnection<TMsg, TPacket, TSession, TMember> connection,
        NetPeer peer)
    {
        ZContexts.Information(Log, "[{tag}] flagging {member} as disconnected!", Tag, connection.Member);
        P2P.Api.UpdateGuest(connection.Member.Id, false, null).Forget();
        // The base call comes last. It notifies the peer layer and removes the connection, so the
        // member is read here before that removal.
        base.OnMemberDisconnected(connection, peer);
    }

    protected override LnlHostConnection<TMsg, TPacket, TSession, TMember> CreateConnection(TMember member) =>
        new(member, this);

    public LnlHostSocket(LnlHost<TMsg, TPacket, TSession, TMember> p2p, ZNetworkInterface networkInterface,
        string contentType)
        : base(p2p, networkInterface, contentType)
    {
    }
}
