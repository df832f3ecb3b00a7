/*
 * Joins an existing peer-to-peer session as a guest over LiteNetLib sockets. Connect opens one
 * socket per content type and sends the resulting connection strings with the join request for the
 * session key. It then loads the returned session, connects to the host and waits for that link,
 * closing the session and rethrowing if any step fails. Losing every connection is reported as the
 * remote side closing. When the guest sees its own join, it reconnects to the host.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability.Logging;
using IZ.P2P.Data;
using IZ.P2P.Guest;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Shared;
using Serilog;

namespace Lib.LiteNetLib.Guest;

public class LnlGuest<TMsg, TPacket, TSession, TMember>
    : LnlShared<TMsg, TPacket, TSession, TMember, LnlGuestSocket<TMsg, TPacket, TSession, TMember>>,
        IZGuest<TMsg, TPacket, TSession, TMember>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
{
    public LnlGuest(IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember> connectionDelegate)
        : base(connectionDelegate)
    {
    }


    /// <summary>
    /// The order matters: the sockets must be open before JoinSession, because their connection
    /// strings go into the request. The method returns the Session property rather than the value
    /// JoinSession returned.
    /// </summary>
    public async Task<TSession?> Connect(string key, params string[] contentTypes)
    {
        try
        {
            var connectionStrings = await OpenSockets(contentTypes);
            // The state is set to LoadingSession before the key socket is opened and the session
            // is loaded, so observers see loading for the whole join.
            ConnectionState = ZP2PConnectionState.LoadingSession;
            await OpenSocket(key);
            var session = await Api.JoinSession(key, connectionStrings);
            await LoadSession(session);
            // This runs after LoadSession, because the host is read from the Session property.
            ConnectToMember(Session.Host);
            // Throws when WaitForConnection returns false, so a false result is treated as failure
            // to reach the host.
            if (!await WaitForConnection(Session.Host.Id))
            {
                throw new SystemException("Failed to connect to host");
            }

            return Session;
        }
        catch (Exception)
        {
            CloseSession();
            throw;
        }
    }

    /// <summary>
    /// A guest treats losing every connection as the session ending. After the base handling it
    /// reports a remote close with reason AllMembersLeft.
    /// </summary>
    protected override void OnAllConnectionsClosed()
    {
        base.OnAllConnectionsClosed();
        OnRemoteClosed(P2PCloseReason.AllMembersLeft);
    }

    /// <summary>
    /// When Self is not yet known, or the joined member is this guest, the code connects to the
    /// host instead of calling the base handler. As a result, only other members' joins reach the
    /// base class.
    /// </summary>
    protected override void OnMemberJoined(TMember member)
    {
        if (Self == null || member.Id == Self.Id)
        {
            ZContexts.Information(Log, "[GUEST] self-joined; connecting to host...");
            ConnectToMember(Session.Host);
            return;
        }

        base.OnMemberJoined(member);
    }

    /// <summary>
    /// This is the factory used for each content type, so every socket a guest opens is a guest
    /// socket bound to this instance.
    /// </summary>
    protected override LnlGuestSocket<TMsg, TPacket, TSession, TMember> CreateSocket(
        ZNetworkInterface networkInterface,
        string contentType)
    {
        return new LnlGuestSocket<TMsg, TPacket, TSession, TMember>(this, networkInterface, contentType);
    }
}
