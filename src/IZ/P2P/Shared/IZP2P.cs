using System;
using System.Threading.Tasks;
using IZ.P2P.Data;

namespace IZ.P2P.Shared
{
    /// <summary>
    /// A live peer-to-peer session, host or guest side.
    /// </summary>
    public interface IZP2P<TMsg, TPacket, TSession, TMember> : IDisposable
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        TSession Session { get; }

        /// <summary>
        /// Sends to one member, or to every connected member when no id is given.
        /// </summary>
        Task SendPacket(TPacket packet, string memberId = null);

        bool IsMemberConnected(string memberId);
    }
}
