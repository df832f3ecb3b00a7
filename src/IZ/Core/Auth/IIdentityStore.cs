using System;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Utils;
using Veldetro.Core;

namespace IZ.Core.Auth
{
    /// <summary>
    /// Who the client is signed in as: the stored session and its tokens, renewed before they
    /// lapse, and an event whenever the identity changes.
    /// </summary>
    public interface IIdentityStore
    {
        IZUser CurrentZUser { get; }

        /// <summary>The session signed in now; null for a visitor without one.</summary>
        IZSession CurrentSession { get; }

        StoredSession StoredSession { get; }

        /// <summary>Who signed in last on this device.</summary>
        LastLoginInfo LastLogin { get; }

        event EventHandler<IZIdentity> OnUserIdentityChanged;

        /// <summary>Keeps the session (null signs out) and tells listeners.</summary>
        void UpdateUserSession(IZSession session);

        /// <summary>The session kept from an earlier launch, if any.</summary>
        IZSession LoadStoredSession();

        /// <summary>The server's session renewal contract: 1 when access tokens are renewed with a refresh token.</summary>
        int GetSessionRenewalContract();

        void ConfigureSessionRenewal(int contract, Func<string, CancellationToken, Task> renew);

        /// <summary>Renews an access token about to lapse before the named operation is sent.</summary>
        ZTask EnsureFreshSessionAsync(string operationName, CancellationToken cancellation = default);
    }
}
