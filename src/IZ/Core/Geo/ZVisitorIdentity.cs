using System.Security.Claims;
using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace IZ.Core.Geo
{
    /// <summary>Someone not signed in, known only by the install they use.</summary>
    public class ZVisitorIdentity : IZIdentity
    {
        public const string ClientIdClaim = "client_id";

        public ZVisitorIdentity(IZContext context, string clientId)
        {
            Context = context;
            ClientId = clientId;
            Principal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClientIdClaim, clientId ?? "") }));
        }

        public IZContext Context { get; }

        public string ClientId { get; }

        public IZUser IZUser => null;

        public IZSession UserSession => null;

        public string SessionId => null;

        public ClaimsPrincipal Principal { get; }
    }
}
