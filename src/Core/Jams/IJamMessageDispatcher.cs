/*
 * Defines how jam messages are sent: DispatchMessage takes a context, a session key and a callback
 * that fills in the message, and DispatchMessageType is a shortcut built on it.
 */
using System.Threading.Tasks;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams
{
    public interface IJamMessageDispatcher
    {
        Task<JamMessage> DispatchMessage(IZ.Core.Contexts.IZContext context, string key, System.Func<JamMessage, Task> configure);
        /// <summary>
        /// Uses the member's context and the session's key, and sets both the ids and the member
        /// and session objects on the message.
        /// </summary>
        Task<JamMessage> DispatchMessageType(JamSession session, JamMember member, JamMessageType type) =>
            DispatchMessage(member.Context, session.Key, msg =>
            {
                msg.Type = type;
                msg.MemberId = member.Id;
                msg.Member = member;
                msg.SessionId = session.Id;
                msg.Session = session;
                return Task.CompletedTask;
            });
    }
}
