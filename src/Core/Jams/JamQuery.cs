/*
 * Serves one open jam session by key to a signed-in virtual user, with its members, but only when
 * that user is one of them; for anyone else the session is reported as not found.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams
{
    public class JamQuery : ZQueryBase
    {
        public const string NotFoundMessage = "Jam session not found";

        public JamQuery(IZContext context) : base(context)
        {
        }

        /// <summary>An open session the caller is a member of, with its members.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<JamSession> GetJamSession(string key)
        {
            return Result(nameof(GetJamSession), async p =>
            {
                JamSession session = await Context.QueryFor<JamSession>().LoadAsGuest(key);
                // A caller who is not a member gets NotFoundMessage rather than an authorization
                // error.
                return session.IsMember(ZContexts.CurrentUserId(Context))
                    ? session : throw new NotFoundZException(Context, NotFoundMessage);
            }, key);
        }
    }
}
