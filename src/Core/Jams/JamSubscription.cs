using System.Linq;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams
{
    public class JamSubscription : ZSubscriptionBase
    {
        public JamSubscription(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// The messages of an open session, to anyone with its key (a guest subscribes before it
        /// joins): each resolve gives the message after messageId (none given: after the latest),
        /// or null when there is none yet.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamMessage> JamSession(string key, string messageId = null)
        {
            return Result(nameof(JamSession), async p =>
            {
                Data.JamSession session = await Context.QueryFor<Data.JamSession>().LoadAsGuest(key);
                JamMessage[] messages = (await session.GetMessages())
                    .OrderBy(m => m.CreatedAt).ThenBy(m => m.Id, System.StringComparer.Ordinal).ToArray();
                int seen = messageId == null ? messages.Length - 1 : System.Array.FindIndex(messages, m => m.Id == messageId);
                return seen + 1 < messages.Length ? messages[seen + 1] : null;
            }, key, messageId);
        }
    }
}
