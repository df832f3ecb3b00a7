// Stand-in for the program's server: the sign-in service's accounts and sessions, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// Visitors, accounts with a hashed password and an email confirm code, and their sessions
    /// (an access token that expires and a refresh token that renews it). Users and sessions are
    /// the program's own models, written to the store the resolvers read.
    /// </summary>
    public class SessionBook
    {
        public const string WrongCredentials = "Wrong user name or password";

        public const int MaxConfirmAttempts = 5;

        private class Credentials
        {
            public byte[] Salt { get; set; }
            public byte[] PasswordHash { get; set; }
            public string ConfirmCode { get; set; }
            public DateTime ConfirmCodeExpiresAt { get; set; }
            public int ConfirmAttempts { get; set; }
            public string ResetToken { get; set; }
            public DateTime ResetTokenExpiresAt { get; set; }
        }

        private readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);
        private readonly Dictionary<string, Credentials> _credentials = new Dictionary<string, Credentials>();
        private readonly List<TuneSession> _sessions = new List<TuneSession>();
        private readonly TimeSpan _accessLifetime;
        private readonly TimeSpan _refreshLifetime;

        public SessionBook(TimeSpan accessLifetime, TimeSpan refreshLifetime)
        {
            _accessLifetime = accessLifetime;
            _refreshLifetime = refreshLifetime;
        }

        /// <summary>The emails sent: to whom, and the confirm code in each.</summary>
        public List<(string To, string UserId, string Code)> Outbox { get; } = new List<(string, string, string)>();

        /// <summary>The live visitor session of an install, opened on its first request.</summary>
        public async Task<TuneSession> VisitorFor(IZContext context, string installId)
        {
            await _gate.WaitAsync();
            try
            {
                return _sessions.LastOrDefault(s => s.InstallId == installId && Live(s) && s.User.Role == ZUserRole.Virtual)
                    ?? await Visit(context, installId);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>The live session an access token belongs to, or null.</summary>
        public TuneSession FindByAccessToken(string accessToken)
        {
            lock (_sessions)
            {
                return _sessions.FirstOrDefault(s => s.Token == accessToken && Live(s) && s.AccessTokenExpiresAt > ZEnv.Now);
            }
        }

        /// <summary>
        /// A new account, unconfirmed until its code comes back. A visitor signing up becomes the
        /// account: the visitor's user is kept.
        /// </summary>
        public async Task<TuneSession> SignUp(IZContext context, string username, string email, string password, string installId, TuneSession visitor)
        {
            username = username?.Trim();
            email = email?.Trim();
            if (string.IsNullOrEmpty(email) || !email.Contains('@'))
            {
                throw new ParameterZException(context, "An email address is required");
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ParameterZException(context, "A password is required");
            }
            username = string.IsNullOrEmpty(username) ? email : username;
            await _gate.WaitAsync();
            try
            {
                List<TuneUser> users = await context.QueryFor<TuneUser>().LoadDataModelsAsync();
                if (users.Any(u => Same(u.Username, username) || Same(u.Email, email) || Same(u.Username, email) || Same(u.Email, username)))
                {
                    throw new ParameterZException(context, "This user name or email address is already taken");
                }
                TuneUser user = visitor?.User is { Role: ZUserRole.Virtual or ZUserRole.Visitor } v ? v : NewUser(context);
                user.Username = username;
                user.UsernameLower = username.ToLowerInvariant();
                user.Email = email;
                user.Role = ZUserRole.Unconfirmed;
                await context.Data.InsertIfAbsentAsync(user);
                var credentials = new Credentials { Salt = RandomNumberGenerator.GetBytes(16) };
                credentials.PasswordHash = Hash(password, credentials.Salt);
                _credentials[user.Id] = credentials;
                SendConfirmCode(user, credentials);
                if (visitor != null)
                {
                    Close(visitor);
                }
                return await Open(context, user, installId ?? visitor?.InstallId);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>A new session for the account whose user name or email and password match.</summary>
        public async Task<TuneSession> LogIn(IZContext context, string username, string password, string installId)
        {
            username = username?.Trim();
            await _gate.WaitAsync();
            try
            {
                TuneUser user = (await context.QueryFor<TuneUser>().LoadDataModelsAsync())
                    .FirstOrDefault(u => _credentials.ContainsKey(u.Id) && (Same(u.Username, username) || Same(u.Email, username)));
                if (user == null || password == null || !CryptographicOperations.FixedTimeEquals(Hash(password, _credentials[user.Id].Salt), _credentials[user.Id].PasswordHash))
                {
                    throw new ParameterZException(context, WrongCredentials);
                }
                return await Open(context, user, installId);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>
        /// Confirms an account's email with the code sent to it; refused as the confirm page
        /// reads it (VerificationRefusal).
        /// </summary>
        public async Task<TuneUser> Confirm(IZContext context, string userId, string code)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await DataModelLoader.LoadModelId<TuneUser>(context, userId);
                if (user == null || !_credentials.TryGetValue(userId, out Credentials credentials) || credentials.ConfirmCode == null)
                {
                    throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                }
                if (credentials.ConfirmAttempts >= MaxConfirmAttempts)
                {
                    throw new ParameterZException(context, VerificationRefusal.TooManyAttempts);
                }
                if (credentials.ConfirmCodeExpiresAt < ZEnv.Now)
                {
                    throw new ParameterZException(context, VerificationRefusal.Expired);
                }
                if (!string.Equals(credentials.ConfirmCode, code?.Trim(), StringComparison.Ordinal))
                {
                    credentials.ConfirmAttempts++;
                    throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                }
                credentials.ConfirmCode = null;
                if (user.Role == ZUserRole.Unconfirmed)
                {
                    user.Role = ZUserRole.User;
                }
                return user;
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>Sends an unconfirmed account a new code.</summary>
        public async Task<TuneUser> ResendConfirmCode(IZContext context, string userId)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await DataModelLoader.LoadModelId<TuneUser>(context, userId);
                if (user?.Role != ZUserRole.Unconfirmed || !_credentials.TryGetValue(userId, out Credentials credentials))
                {
                    throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                }
                SendConfirmCode(user, credentials);
                return user;
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>
        /// A still valid access token keeps its session; an expired one is renewed by its
        /// session's refresh token. Anything else is refused.
        /// </summary>
        public TuneSession Renew(IZContext context, string accessToken, string refreshToken)
        {
            TuneSession live = FindByAccessToken(accessToken);
            if (live != null)
            {
                return live;
            }
            lock (_sessions)
            {
                TuneSession session = _sessions.FirstOrDefault(s => s.RefreshToken != null && s.RefreshToken == refreshToken && Live(s) && s.ExpiresAt > ZEnv.Now)
                    ?? throw new ParameterZException(context, "The session cannot be renewed: log in again");
                session.Token = ModelId.GenerateId(32);
                session.RefreshToken = ModelId.GenerateId(32);
                session.AccessTokenExpiresAt = ZEnv.Now + _accessLifetime;
                session.ExpiresAt = ZEnv.Now + _refreshLifetime;
                return session;
            }
        }

        /// <summary>Ends a session; the install goes on as a new visitor.</summary>
        public async Task<TuneSession> LogOut(IZContext context, TuneSession session, string installId)
        {
            await _gate.WaitAsync();
            try
            {
                if (session != null)
                {
                    Close(session);
                }
                return await Visit(context, installId ?? session?.InstallId);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>Sets a new password, after checking the current one when it is given.</summary>
        public async Task<TuneUser> ChangePassword(IZContext context, string userId, string currentPassword, string password)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await DataModelLoader.LoadModelId<TuneUser>(context, userId);
                if (user == null || !_credentials.TryGetValue(userId, out Credentials credentials))
                {
                    throw new NotFoundZException(context, "No such account");
                }
                if (currentPassword != null && !CryptographicOperations.FixedTimeEquals(Hash(currentPassword, credentials.Salt), credentials.PasswordHash))
                {
                    throw new ParameterZException(context, WrongCredentials);
                }
                if (string.IsNullOrEmpty(password))
                {
                    throw new ParameterZException(context, "A password is required");
                }
                credentials.Salt = RandomNumberGenerator.GetBytes(16);
                credentials.PasswordHash = Hash(password, credentials.Salt);
                return user;
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>
        /// A forgotten password: without a token, a reset token is emailed (to the outbox); with
        /// the token sent, the new password is set.
        /// </summary>
        public async Task<TuneUser> ResetPassword(IZContext context, string userId, string token, string password)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await DataModelLoader.LoadModelId<TuneUser>(context, userId);
                if (user == null || !_credentials.TryGetValue(userId, out Credentials credentials))
                {
                    throw new NotFoundZException(context, "No such account");
                }
                if (string.IsNullOrEmpty(token))
                {
                    credentials.ResetToken = ModelId.GenerateId(32);
                    credentials.ResetTokenExpiresAt = ZEnv.Now.AddHours(1);
                    Outbox.Add((user.Email, user.Id, credentials.ResetToken));
                    return user;
                }
                if (credentials.ResetToken == null || credentials.ResetTokenExpiresAt < ZEnv.Now || !string.Equals(credentials.ResetToken, token, StringComparison.Ordinal))
                {
                    throw new ParameterZException(context, "The reset link has expired: ask for a new one");
                }
                if (string.IsNullOrEmpty(password))
                {
                    throw new ParameterZException(context, "A password is required");
                }
                credentials.ResetToken = null;
                credentials.Salt = RandomNumberGenerator.GetBytes(16);
                credentials.PasswordHash = Hash(password, credentials.Salt);
                return user;
            }
            finally
            {
                _gate.Release();
            }
        }

        private async Task<TuneSession> Visit(IZContext context, string installId)
        {
            TuneUser visitor = NewUser(context);
            visitor.Role = ZUserRole.Virtual;
            await context.Data.InsertIfAbsentAsync(visitor);
            return await Open(context, visitor, installId);
        }

        private static TuneUser NewUser(IZContext context) =>
            new TuneUser { Context = context, Id = ModelId.GenerateId(), CreatedAt = ZEnv.Now, LastActiveAt = ZEnv.Now };

        private async Task<TuneSession> Open(IZContext context, TuneUser user, string installId)
        {
            var session = new TuneSession
            {
                Context = context,
                Id = ModelId.GenerateId(),
                InstallId = installId,
                User = user,
                UserId = user.Id,
                Token = ModelId.GenerateId(32),
                RefreshToken = ModelId.GenerateId(32),
                CreatedAt = ZEnv.Now,
                AccessTokenExpiresAt = ZEnv.Now + _accessLifetime,
                ExpiresAt = ZEnv.Now + _refreshLifetime,
            };
            await context.Data.InsertIfAbsentAsync(session);
            lock (_sessions)
            {
                _sessions.Add(session);
            }
            return session;
        }

        private static bool Live(TuneSession session) => session.Token != null;

        private static void Close(TuneSession session)
        {
            session.Token = null;
            session.RefreshToken = null;
            session.ExpiresAt = ZEnv.Now;
        }

        private void SendConfirmCode(TuneUser user, Credentials credentials)
        {
            credentials.ConfirmCode = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
            credentials.ConfirmCodeExpiresAt = ZEnv.Now.AddDays(1);
            credentials.ConfirmAttempts = 0;
            Outbox.Add((user.Email, user.Id, credentials.ConfirmCode));
        }

        private static bool Same(string a, string b) => a != null && b != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static byte[] Hash(string password, byte[] salt) =>
            Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 100000, HashAlgorithmName.SHA256, 32);
    }
}
