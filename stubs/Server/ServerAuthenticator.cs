// Stand-in for the program's server: its sign-in service (ITuneAuthenticator), over the session book.
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Auth;
using Veldetro.Core.Engraving;
using Veldetro.Core.Notifications;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// The sign-in service for one request: visitors, sign-up with an emailed confirm code,
    /// log-in with a password, renewal and log-out. No email is sent: the codes go to the
    /// session book's outbox. Download signups are not offered here.
    /// </summary>
    public class ServerAuthenticator : ITuneAuthenticator
    {
        public const string NoDownloadSignup = "Download signup is not offered by this server";

        private readonly IZContext _context;
        private readonly SessionBook _sessions;
        private readonly ServerSettings _settings;

        public ServerAuthenticator(IZContext context, SessionBook sessions, ServerSettings settings)
        {
            _context = context;
            _sessions = sessions;
            _settings = settings;
        }

        private TuneSession Current => _context.CurrentIdentity?.UserSession as TuneSession;

        public async Task<TuneSession> Login(LoginArgs args, Installation install = null) =>
            await _sessions.LogIn(_context, args?.Username, args?.Password, install?.ClientId ?? Current?.InstallId);

        public Task<TuneSession> RenewSession(string accessToken, string refreshToken) =>
            Task.FromResult(_sessions.Renew(_context, accessToken, refreshToken));

        public async Task<TuneSession> Logout(Installation install = null) =>
            await _sessions.LogOut(_context, Current, install?.ClientId);

        public async Task<TuneSession> SignUp(SignUpArgs args, Installation install = null, string termsVersion = null,
            bool? termsAccepted = null, string next = null, bool? marketingOptIn = null,
            MarketingConsentRule? marketingDefault = null)
        {
            if (termsAccepted == false)
            {
                throw new ParameterZException(_context, "Accept the terms to sign up");
            }
            if (termsVersion != null && termsVersion != _settings.TermsVersion)
            {
                throw new ParameterZException(_context, "The terms have changed: read them again");
            }
            return await _sessions.SignUp(_context, args?.Username, args?.Email, args?.Password, install?.ClientId, Current);
        }

        public Task<DownloadSignupResult> RequestDownloadSignup(DownloadSignupRequest request, bool resend = false) =>
            throw new ParameterZException(_context, NoDownloadSignup);

        public Task<DownloadSignupResult> InspectDownloadSignup(DownloadSignupCapability request) =>
            throw new ParameterZException(_context, NoDownloadSignup);

        public Task<string> SignupTermsVersion() => Task.FromResult(_settings.TermsVersion);

        public Task<TuneSession> CompleteDownloadSignup(DownloadSignupCompletion request) =>
            throw new ParameterZException(_context, NoDownloadSignup);

        public Task<DownloadFlowReceipt> CompletedDownloadReceipt(string pageId, string actionId) =>
            throw new NotFoundZException(_context, $"No download of {pageId} was completed");

        /// <summary>Confirms with the code sent; without a code, sends a new one.</summary>
        public async Task<TuneUser> Verify(VerifyUserCodeArgs args, string next = null)
        {
            string userId = args?.UserId ?? ZContexts.CurrentUserId(_context);
            return string.IsNullOrWhiteSpace(args?.Code)
                ? await _sessions.ResendConfirmCode(_context, userId)
                : await _sessions.Confirm(_context, userId, args.Code);
        }

        public async Task<TuneUser> SetUserRole(ChangeUserRoleArgs args)
        {
            TuneUser user = await DataModelLoader.LoadRequiredModelId<TuneUser>(_context, args.UserId);
            user.Role = args.Role;
            await _context.Data.SaveAsync();
            return user;
        }

        public async Task<TuneUser> ChangeUsername(ChangeUsernameArgs args)
        {
            string userId = ZContexts.CheckCurrentUserId(_context, args.UserId);
            string username = args.Username?.Trim();
            if (string.IsNullOrEmpty(username) || username.Length < TuneUser.UsernameMinPublicLength || username.Length > TuneUser.UsernameMaxPublicLength)
            {
                throw new ParameterZException(_context, $"A user name has {TuneUser.UsernameMinPublicLength} to {TuneUser.UsernameMaxPublicLength} characters");
            }
            string lower = username.ToLowerInvariant();
            if ((await _context.QueryFor<TuneUser>().LoadDataModelsAsync()).Any(u => u.Id != userId && u.UsernameLower == lower))
            {
                throw new ParameterZException(_context, "This user name is already taken");
            }
            TuneUser user = await DataModelLoader.LoadRequiredModelId<TuneUser>(_context, userId);
            user.Username = username;
            user.UsernameLower = lower;
            await _context.Data.SaveAsync();
            return user;
        }

        public async Task<TuneUser> ChangePassword(ChangePasswordArgs args) =>
            await _sessions.ResetPassword(_context, args.UserId, args.Token, args.Password);

        public async Task<TuneUser> ChangeOwnPassword(ChangePasswordArgs args, string currentPassword) =>
            await _sessions.ChangePassword(_context, ZContexts.CheckCurrentUserId(_context, args.UserId), currentPassword, args.Password);

        public Task<TuneUser> MigrateUser(TuneUser oldUser, TuneUser newUser) =>
            throw new ParameterZException(_context, "Migrating accounts is not offered by this server");

        public async Task<MusicDisplayResult> SetPreferredVisualization(string userId, EngravingVisualization value, EngravingVisualization? expected)
        {
            TuneUser user = await DataModelLoader.LoadRequiredModelId<TuneUser>(_context, userId);
            var result = new MusicDisplayResult { Context = _context, Value = user.PreferredVisualization };
            if (expected != null && user.PreferredVisualization != expected)
            {
                result.Outcome = MusicDisplayOutcome.Conflict;
                return result;
            }
            if (user.PreferredVisualization == value)
            {
                result.Outcome = MusicDisplayOutcome.Unchanged;
                return result;
            }
            user.PreferredVisualization = value;
            await _context.Data.SaveAsync();
            result.Value = value;
            result.Outcome = MusicDisplayOutcome.Saved;
            return result;
        }

        public Task<TuneUser> ResolveSubscriptions(TuneUser user) => Task.FromResult(user);
    }
}
