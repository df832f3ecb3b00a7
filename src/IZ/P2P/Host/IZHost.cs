using System.Threading.Tasks;
using IZ.P2P.Data;
using IZ.P2P.Shared;

namespace IZ.P2P.Host
{
    /// <summary>
    /// The side that creates a session and waits for guests to connect.
    /// </summary>
    public interface IZHost<TMsg, TPacket, TSession, TMember> : IZP2P<TMsg, TPacket, TSession, TMember>
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        Task<TSession> StartHosting(params string[] contentTypes);
    }
}
