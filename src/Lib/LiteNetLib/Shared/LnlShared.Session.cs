using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.P2P.Data;
using IZ.P2P.Shared;

namespace Lib.LiteNetLib.Shared
{
    /// <summary>
    /// The session state both sides share: the server's view of the session through the session
    /// API, the connection state, and the events passed on to the connection delegate.
    /// </summary>
    public abstract class LnlShared<TMsg, TPacket, TSession, TMember> : TransientObject
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        private ZP2PConnectionState _connectionState = ZP2PConnectionState.Closed;

        protected LnlShared(IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember> connectionDelegate) :
            base(connectionDelegate.Context)
        {
            ConnectionDelegate = connectionDelegate;
        }

        protected IZP2PConnectionDelegate<TMsg, TPacket, TSession, TMember> ConnectionDelegate { get; }

        public IZP2PSessionApi<TSession, TMsg, TMember> Api => ConnectionDelegate.SessionApi;

        public TSession Session => Api.Session;

        public TMember Self => Api.Self;

        public Dictionary<string, TMember> Members => Api.Members;

        /// <summary>
        /// When set, members are dialled only on options of this accessibility.
        /// </summary>
        public ZP2PAccessibility? ConnectionAccessibility { get; set; }

        public ZP2PConnectionState ConnectionState
        {
            get => _connectionState;
            protected set
            {
                if (_connectionState == value) return;
                _connectionState = value;
                ConnectionDelegate.OnConnectionState(value);
            }
        }

        public abstract bool IsMemberConnected(string memberId);

        public abstract void CloseSession();

        protected Task OnSessionUpdated(TSession session) => ConnectionDelegate.OnSessionUpdated(session);

        protected void OnMemberUpdated(TMember member) => ConnectionDelegate.OnMemberUpdated(member);

        public void OnMemberConnected(TMember member)
        {
            ConnectionState = ZP2PConnectionState.Connected;
            ConnectionDelegate.OnMemberConnected(member);
        }

        public virtual void OnMemberDisconnected(TMember member) => ConnectionDelegate.OnMemberDisconnected(member);

        public void OnMemberPing(TMember member, ushort ping) => ConnectionDelegate.OnMemberPing(member, ping);

        public void OnPacket(TMember sender, TPacket packet) => ConnectionDelegate.OnPacket(sender, packet);

        /// <summary>
        /// The session ended from the other side: it is closed here, then the delegate is told why.
        /// </summary>
        protected void OnRemoteClosed(P2PCloseReason reason)
        {
            CloseSession();
            ConnectionDelegate.OnRemoteClosed(reason);
        }
    }
}
