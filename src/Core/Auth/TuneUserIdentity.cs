/*
 * Wraps a signed-in TuneUser and its session as both the framework identity and a .NET IIdentity.
 * The public constructor pulls the install id, session id and user from the session and passes
 * them to the private one. The private constructor builds a ClaimsPrincipal whose single role is
 * the user's Role, then appends any extra claims identities.
 */
using System;
using System.Security.Claims;
using System.Security.Principal;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Auth
{
public class TuneUserIdentity : TransientObject, IZIdentity, IIdentity
{
    /// <summary>
    /// "Identity" is removed wherever it appears in the runtime class name, so this class reports
    /// "TuneUser".
    /// </summary>
    public string AuthenticationType => GetType().Name.Replace("Identity", "");

    public bool IsAuthenticated => true;

    public string Name => User.Username;

    public string ClientId { get; private set; }

    public string SessionId { get; private set; }

    public string AddressId { get; }

    public IZSession UserSession { get; }

    public Users.TuneUser User { get; private set; }

    public TuneUserIdentity(IZContext context, IZSession session, string ipAddress,
        params ClaimsIdentity[] identities) : this(context, session.InstallId, session.Id, session.IZUser, ipAddress,
        identities)
    {
        UserSession = session ?? throw new ArgumentNullException(nameof(session));
    }

    private TuneUserIdentity(IZContext context, string installId, string sessionId, IZUser user, string ipAddress,
        params ClaimsIdentity[] identities) : base(context)
    {
        ClientId = installId;
        SessionId = sessionId;
        // Any IZUser that isn't a TuneUser is rejected, because Name and the principal's role both
        // read TuneUser members.
        User = user as Users.TuneUser ??
               throw new ArgumentException($"{user.GetType().Name} is not a {nameof(Users.TuneUser)}");
        AddressId = ipAddress;
        Principal = new GenericPrincipal(this, new[] { User.Role.ToString() });
        Principal.AddIdentities(identities);
    }

    [OutputIgnore]
    public IZUser IZUser
    {
        get => User;
        // Replacing the user later does not rebuild Principal, so its role stays the one taken in
        // the constructor.
        set => User = value as Users.TuneUser ?? throw new NullReferenceException("UserIdentity must have user");
    }

    public ClaimsPrincipal Principal { get; }

    public override string ToString()
    {
        return User.ToString();
    }
}
}
