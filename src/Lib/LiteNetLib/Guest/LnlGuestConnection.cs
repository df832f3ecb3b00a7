/*
 * A guest-side connection type that adds nothing to the shared connection and only requires a
 * guest socket, so guest sockets produce connections of a matching type.
 */
using IZ.Core.Contexts;
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Shared;

namespace Lib.LiteNetLib.Guest;

public class
    LnlGuestConnection<TMsg, TPacket, TSession, TMember>
    : LnlSharedConnection<TMsg, TPacket, TSession, TMember>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
{
    public LnlGuestConnection(TMember member, LnlGuestSocket<TMsg, TPacket, TSession, TMember> socket)
        : base(member, socket)
    {
    }
}
