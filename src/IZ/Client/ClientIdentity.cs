/*
 * Wraps a server session as an identity. It builds a claims principal from the session's user, if
 * there is one, and reads the user and session id through the session on each access.
 */
using System.Security.Claims;
using IZ.Core.Auth;

namespace IZ.Client
{
    /// <summary>The identity of a client acting in a session the server gave it.</summary>
    public class ClientIdentity : IZIdentity
    {
        public ClientIdentity(IZSession session)
        {
            UserSession = session;
            // A non-empty authentication type makes the identity report IsAuthenticated as true.
            var claims = new ClaimsIdentity("session");
            // Without a user the principal has no claims. A null user Id becomes an empty string.
            if (session.IZUser != null)
            {
                claims.AddClaim(new Claim(ClaimTypes.NameIdentifier, session.IZUser.Id ?? ""));
                claims.AddClaim(new Claim(ClaimTypes.Role, session.IZUser.Role.ToString()));
            }
            Principal = new ClaimsPrincipal(claims);
        }

        public IZUser IZUser => UserSession.IZUser;

        public IZSession UserSession { get; }

        public string SessionId => UserSession.Id;

        public ClaimsPrincipal Principal { get; }
    }
}
