using System.Threading.Tasks;
using IZ.P2P.Data;
using IZ.P2P.Shared;

namespace IZ.P2P.Guest
{
    /// <summary>
    /// The side that joins a session by its key and connects to its host.
    /// </summary>
    public interface IZGuest<TMsg, TPacket, TSession, TMember> : IZP2P<TMsg, TPacket, TSession, TMember>
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TPacket : ZPacket
        where TSession : class, IZP2PSession<TMember>
        where TMember : class, IZP2PMember
    {
        Task<TSession> Connect(string key, params string[] contentTypes);
    }
}
