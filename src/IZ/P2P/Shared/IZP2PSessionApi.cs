using System.Collections.Generic;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Utils;
using IZ.P2P.Data;

namespace IZ.P2P.Shared
{
    /// <summary>
    /// The server side of a session: creating, joining and following it, and the members it knows.
    /// </summary>
    public interface IZP2PSessionApi<TSession, TMsg, TMember>
        where TSession : class, IZP2PSession<TMember>
        where TMsg : class, IZP2PMessage<TSession, TMember>
        where TMember : class, IZP2PMember
    {
        Dictionary<string, TMember> Members { get; }

        TSession Session { get; }

        TMember Self { get; }

        ZTask<TSession> CreateSession(List<string> connectionStrings);

        ZTask<TSession> JoinSession(string key, List<string> connectionStrings);

        ZTask<TSession> LoadSessionByKey(string key);

        /// <summary>
        /// Tells the server whether the host holds a connection to a guest, and its ping.
        /// </summary>
        ZTask<TSession> UpdateGuest(string memberId, bool connected, ushort? ping);

        ZTask<IGraphQlWebSocket<TMsg>> SubscribeToSession(string key, IGraphQLWebSocketDelegate<TMsg> webSocketDelegate);

        /// <summary>
        /// Forgets the session and its members.
        /// </summary>
        void Reset();
    }
}
