// Stand-in for the program's server: the sign-in service's accounts and sessions, in memory.
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// Visitors, accounts with a hashed password and an email confirm code, and their sessions
    /// (an access token in the JWT form that expires and a refresh token that renews it). Users
    /// and sessions are the program's own models, written to the store the resolvers read. The
    /// mails it sends are written to the log, with a link to this server's page for them.
    /// </summary>
    public class SessionBook
    {
        public const string WrongCredentials = "Wrong user name or password";

        public const string ResetRefused = "The reset link has expired: ask for a new one";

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
        private readonly string _origin;
        private readonly byte[] _signingKey = RandomNumberGenerator.GetBytes(32);

        public SessionBook(TimeSpan accessLifetime, TimeSpan refreshLifetime, string origin)
        {
            _accessLifetime = accessLifetime;
            _refreshLifetime = refreshLifetime;
            _origin = origin;
        }

        /// <summary>The emails sent: to whom, the code or token in each and its link.</summary>
        public List<(string To, string UserId, string Code, string Link)> Outbox { get; } = new List<(string, string, string, string)>();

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
                SendConfirmCode(context, user, await Enroll(context, user, username, email, password, ZUserRole.Unconfirmed));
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
                TuneUser user = await Account(context, username, false);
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
                SendConfirmCode(context, user, credentials);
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
                session.Token = AccessToken(session.User);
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

        /// <summary>Sets a new password of the account an id, user name or email names, after checking the current one when it is given.</summary>
        public async Task<TuneUser> ChangePassword(IZContext context, string userId, string currentPassword, string password)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await Account(context, userId?.Trim(), true);
                if (user == null || !_credentials.TryGetValue(user.Id, out Credentials credentials))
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
        /// A forgotten password of the account an id, user name or email names: without a token,
        /// a reset token is emailed; with the token sent, the new password is set.
        /// </summary>
        public async Task<TuneUser> ResetPassword(IZContext context, string userId, string token, string password)
        {
            await _gate.WaitAsync();
            try
            {
                TuneUser user = await Account(context, userId?.Trim(), true)
                    ?? throw new NotFoundZException(context, "No such account");
                Credentials credentials = _credentials[user.Id];
                if (string.IsNullOrEmpty(token))
                {
                    credentials.ResetToken = ModelId.GenerateId(32);
                    credentials.ResetTokenExpiresAt = ZEnv.Now.AddHours(1);
                    Mail(context, user, "Reset your password", credentials.ResetToken, LinkPages.ResetPath);
                    return user;
                }
                if (credentials.ResetToken == null || credentials.ResetTokenExpiresAt < ZEnv.Now || !string.Equals(credentials.ResetToken, token, StringComparison.Ordinal))
                {
                    throw new ParameterZException(context, ResetRefused);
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

        /// <summary>An administrator's account as the settings name it, confirmed, with role Admin.</summary>
        public async Task<TuneUser> AddAdministrator(IZContext context, SignUpArgs admin)
        {
            TuneUser user = NewUser(context);
            await Enroll(context, user, admin.Username, admin.Email, admin.Password, ZUserRole.Admin);
            return user;
        }

        private async Task<Credentials> Enroll(IZContext context, TuneUser user, string username, string email, string password, ZUserRole role)
        {
            user.Username = username;
            user.UsernameLower = username.ToLowerInvariant();
            user.Email = email;
            user.Role = role;
            await context.Data.InsertIfAbsentAsync(user);
            var credentials = new Credentials { Salt = RandomNumberGenerator.GetBytes(16) };
            credentials.PasswordHash = Hash(password, credentials.Salt);
            return _credentials[user.Id] = credentials;
        }

        /// <summary>The account a user name or email (or, byId, its id) names.</summary>
        private async Task<TuneUser> Account(IZContext context, string name, bool byId) =>
            (await context.QueryFor<TuneUser>().LoadDataModelsAsync())
                .FirstOrDefault(u => _credentials.ContainsKey(u.Id) && (Same(u.Username, name) || Same(u.Email, name) || byId && u.Id == name));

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
                Token = AccessToken(user),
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

        /// <summary>
        /// A signed JWT (HS256) naming the user (sub) and the role TuneEditorAccess.TokenRole
        /// reads, new at each issue (jti) and expiring with its access.
        /// </summary>
        private string AccessToken(TuneUser user)
        {
            string unsigned = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new { alg = "HS256", typ = "JWT" })) + "."
                + Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new
                {
                    sub = user.Id,
                    role = user.Role.ToString(),
                    jti = ModelId.GenerateId(16),
                    exp = DateTimeOffset.UtcNow.Add(_accessLifetime).ToUnixTimeSeconds(),
                }));
            return unsigned + "." + Base64Url.EncodeToString(HMACSHA256.HashData(_signingKey, Encoding.ASCII.GetBytes(unsigned)));
        }

        private void SendConfirmCode(IZContext context, TuneUser user, Credentials credentials)
        {
            credentials.ConfirmCode = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
            credentials.ConfirmCodeExpiresAt = ZEnv.Now.AddDays(1);
            credentials.ConfirmAttempts = 0;
            Mail(context, user, "Confirm your email address", credentials.ConfirmCode, LinkPages.ConfirmPath);
        }

        /// <summary>A mail, to the log: whom to, what for, its code and its link to this server's page.</summary>
        private void Mail(IZContext context, TuneUser user, string subject, string code, string path)
        {
            string link = $"{_origin}{path}?user={Uri.EscapeDataString(user.Id)}&code={Uri.EscapeDataString(code)}";
            Outbox.Add((user.Email, user.Id, code, link));
            ZContexts.Information(context, "[MAIL] to {to} ({user}): {subject}, code {code}: {link}", user.Email, user.Username, subject, code, link);
        }

        private static bool Same(string a, string b) => a != null && b != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static byte[] Hash(string password, byte[] salt) =>
            Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 100000, HashAlgorithmName.SHA256, 32);
    }
}
