/*
 * A guest-side socket whose only own work is creating LnlGuestConnection objects with itself as
 * their socket. All member tracking, peer matching and packet handling comes from LnlSharedSocket.
 */
using IZ.P2P.Data;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Shared;

namespace Lib.LiteNetLib.Guest;

public class
    LnlGuestSocket<TMsg, TPacket, TSession, TMember>
    : LnlSharedSocket<TMsg, TPacket, TSession, TMember, LnlGuestConnection<TMsg, TPacket, TSession, TMember>>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
{
    protected override LnlGuestConnection<TMsg, TPacket, TSession, TMember> CreateConnection(TMember member) =>
        new(member, this);

    /// <summary>
    /// It takes an LnlGuest rather than any shared peer, so this socket can only be built for a
    /// guest.
    /// </summary>
    public LnlGuestSocket(LnlGuest<TMsg, TPacket, TSession, TMember> guest, ZNetworkInterface networkInterface,
        string contentType)
        : base(guest, networkInterface, contentType)
    {
    }
}
