using System;
using System.Threading;
using System.Threading.Tasks;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The client's identity: the session the server gave it, kept in the preferences (tokens,
    /// user and last login) so the next launch starts signed in, and renewed before its access
    /// token lapses once the server offers renewal (contract 1).
    /// </summary>
    public class TuneIdentityStore : LogicBase, IIdentityStore
    {
        private TuneSession _session;
        private int _renewalContract;
        private Func<string, CancellationToken, Task> _renew;

        public TuneIdentityStore(IZContext context) : base(context)
        {
        }

        public virtual Installation Install => (Context as ClientContext)?.Install;

        protected TunePrefs Preferences => ZContexts.GetRequiredService<TunePrefs>(Context);

        public TuneUser CurrentUser => _session?.User;

        public IZUser CurrentZUser => CurrentUser;

        public IZSession CurrentSession => _session;

        public StoredSession StoredSession => Preferences.Session;

        public LastLoginInfo LastLogin => Preferences.LastLogin;

        public event EventHandler<IZIdentity> OnUserIdentityChanged;

        public void UpdateUserSession(IZSession session)
        {
            var tune = session as TuneSession;
            string previousUserId = CurrentUser?.Id;
            _session = tune;
            TunePrefs prefs = Preferences;
            if (tune == null)
            {
                prefs.Session = null;
                if (prefs.LastLogin is { IsLoggedIn: true } last)
                {
                    prefs.LastLogin = new LastLoginInfo { Username = last.Username, IsLoggedIn = false };
                }
            }
            else
            {
                prefs.Session = new StoredSession
                {
                    UserId = tune.UserId ?? tune.User?.Id,
                    UserRole = tune.User?.Role ?? ZUserRole.Visitor,
                    AccessToken = tune.Token,
                    RefreshToken = tune.RefreshToken,
                    AccessTokenExpiresAt = tune.AccessTokenExpiresAt,
                    ExpiresAt = tune.ExpiresAt,
                };
                if (tune.User != null)
                {
                    prefs.CurrentUserData = tune.User;
                    if (ZRoles.IsRealUser(tune.User.Role))
                    {
                        prefs.LastLogin = new LastLoginInfo { Username = tune.User.Username, IsLoggedIn = true };
                    }
                }
            }
            if (previousUserId != CurrentUser?.Id)
            {
                OnUserIdChanged();
            }
            OnUserIdentityChanged?.Invoke(this, (Context as ClientContext)?.CurrentIdentity);
        }

        /// <summary>Runs when the signed-in user is another one (or none).</summary>
        protected virtual void OnUserIdChanged()
        {
            ZContexts.Information(Log, "[SESSION] user is now {user}", CurrentUser?.Id == null ? "none"
                : ZRoles.IsVirtualUser(CurrentUser.Role) ? Installation.LogAlias(CurrentUser.Id) : CurrentUser.Id);
        }

        public IZSession LoadStoredSession() => Preferences.LoadStoredSession(Install);

        public int GetSessionRenewalContract() => _renewalContract;

        public void ConfigureSessionRenewal(int contract, Func<string, CancellationToken, Task> renew)
        {
            _renewalContract = contract;
            _renew = renew;
        }

        /// <summary>
        /// Lets the renewal look at the token before the operation goes out. A renewal the
        /// server could not answer leaves the token as it is; a refused one has signed out and
        /// fails the operation.
        /// </summary>
        public async ZTask EnsureFreshSessionAsync(string operationName, CancellationToken cancellation = default)
        {
            if (_renew == null || _renewalContract != 1)
            {
                return;
            }
            try
            {
                await _renew(operationName, cancellation);
            }
            catch (Exception e) when (!GraphErrors.IsIdentityRejection(e) && e is not InvalidOperationException && e is not OperationCanceledException)
            {
                ZContexts.Warning(Log, "[SESSION] renewal before {op} failed; sending with the current token: {message}", operationName, e.Message);
            }
        }
    }
}
