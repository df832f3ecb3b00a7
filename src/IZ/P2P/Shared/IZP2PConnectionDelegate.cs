/*
 * Declares the callbacks a session's owner must supply. The owner provides the context, the
 * session API and the network interface to bind to. It is then told of state changes, session and
 * member updates, connects, disconnects, pings, packets and remote closes.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.P2P.Data;

namespace IZ.P2P.Shared
{
    /// <summary>
    /// The owner of a session, told about everything that happens to it.
    /// </summary>
    public interface IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember>
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        IZContext Context { get; }

        IZP2PSessionApi<TSession, TMsg, TMember> SessionApi { get; }

        /// <summary>
        /// Awaited, so the owner may pick the interface asynchronously before sockets bind.
        /// </summary>
        Task<ZNetworkInterface> ChooseNetworkInterface();

        void OnConnectionState(ZP2PConnectionState state);

        Task OnSessionUpdated(TSession session);

        void OnMemberUpdated(TMember member);

        void OnMemberConnected(TMember member);

        void OnMemberDisconnected(TMember member);

        void OnMemberPing(TMember member, ushort ping);

        void OnPacket(TMember sender, TPacket packet);

        void OnRemoteClosed(P2PCloseReason reason);
    }
}
