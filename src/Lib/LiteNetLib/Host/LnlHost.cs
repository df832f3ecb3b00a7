/*
 * Creates and serves a peer-to-peer session as host over LiteNetLib sockets. StartHosting opens
 * one socket per content type, asks the API to create a session advertising those connection
 * strings, and returns what LoadSession produces. On any failure it closes the session and
 * rethrows. Unlike a guest, a host that loses all connections stays up and waits for new peers.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.P2P.Data;
using IZ.P2P.Host;
using IZ.P2P.Packets;
using IZ.P2P.Shared;
using Lib.LiteNetLib.Shared;

namespace Lib.LiteNetLib.Host;

public class LnlHost<TMsg, TPacket, TSession, TMember>
    : LnlShared<TMsg, TPacket, TSession, TMember, LnlHostSocket<TMsg, TPacket, TSession, TMember>>,
        IZHost<TMsg, TPacket, TSession, TMember>
    where TMsg : class, IZP2PMessage<TSession, TMember>
    where TPacket : ZPacket
    where TSession : class, IZP2PSession<TMember>
    where TMember : class, IZP2PMember
{
    public LnlHost(IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember> connectionDelegate)
        : base(connectionDelegate)
    {
    }

    /// <summary>
    /// The sockets are opened before CreateSession because the session is created with their
    /// connection strings. Unlike a guest, the host does not connect to anyone here.
    /// </summary>
    public async Task<TSession?> StartHosting(params string[] contentTypes)
    {
        try
        {
            var connectionStrings = await OpenSockets(contentTypes);
            ConnectionState = ZP2PConnectionState.LoadingSession;
            var session = await Api.CreateSession(connectionStrings);
            return await LoadSession(session);
        }
        catch (Exception)
        {
            CloseSession();
            throw;
        }
    }

    /// <summary>
    /// The host keeps the session after the last peer leaves and returns to WaitingForPeer instead
    /// of reporting a close.
    /// </summary>
    protected override void OnAllConnectionsClosed()
    {
        base.OnAllConnectionsClosed();
        ConnectionState = ZP2PConnectionState.WaitingForPeer;
    }


    protected override LnlHostSocket<TMsg, TPacket, TSession, TMember> CreateSocket(
        ZNetworkInterface networkInterface,
        string contentType)
    {
        return new LnlHostSocket<TMsg, TPacket, TSession, TMember>(this, networkInterface, contentType);
    }

    /// <summary>
    /// Dispose only forwards to the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
