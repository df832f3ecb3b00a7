using System.Security.Claims;

namespace IZ.Core.Auth
{
    /// <summary>
    /// Who a context acts for.
    /// </summary>
    public interface IZIdentity
    {
        IZUser IZUser { get; }

        IZSession UserSession { get; }

        string SessionId { get; }

        ClaimsPrincipal Principal { get; }
    }
}
