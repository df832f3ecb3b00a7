// Stand-in for the program's server: the sign-in service's accounts and sessions, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core;
using Veldetro.Core.Auth;

namespace Veldetro.Server
{
    /// <summary>
    /// Visitors, accounts with a hashed password and an email confirm code, and their sessions:
    /// an access token that expires and a refresh token that renews it.
    /// </summary>
    public class SessionBook
    {
        public const string WrongCredentials = "Wrong user name or password";

        public const int MaxConfirmAttempts = 5;

        public class Account : IZUser
        {
            public string Id { get; set; }
            public string Username { get; set; }
            public string Email { get; set; }
            public ZUserRole Role { get; set; }
            public byte[] Salt { get; set; }
            public byte[] PasswordHash { get; set; }
            public string ConfirmCode { get; set; }
            public DateTime ConfirmCodeExpiresAt { get; set; }
            public int ConfirmAttempts { get; set; }
            public DateTime CreatedAt { get; set; }
        }

        public class Session : IZSession, IZIdentity
        {
            public string Id { get; set; }
            public string InstallId { get; set; }
            public Account User { get; set; }
            public string AccessToken { get; set; }
            public string RefreshToken { get; set; }
            public DateTime AccessTokenExpiresAt { get; set; }
            public DateTime ExpiresAt { get; set; }
            public DateTime CreatedAt { get; set; }
            public DateTime? DeletedAt { get; set; }

            public IZUser IZUser => User;
            public IZSession UserSession => this;
            public string SessionId => Id;
            public System.Security.Claims.ClaimsPrincipal Principal => null;
        }

        private readonly object _gate = new object();
        private readonly List<Account> _accounts = new List<Account>();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly TimeSpan _accessLifetime;
        private readonly TimeSpan _refreshLifetime;

        public SessionBook(TimeSpan accessLifetime, TimeSpan refreshLifetime)
        {
            _accessLifetime = accessLifetime;
            _refreshLifetime = refreshLifetime;
        }

        /// <summary>The emails sent: to whom, and the confirm code in each.</summary>
        public List<(string To, string UserId, string Code)> Outbox { get; } = new List<(string, string, string)>();

        /// <summary>A visitor of an install: a virtual user with its own session.</summary>
        public Session Visit(string installId)
        {
            lock (_gate)
            {
                var visitor = new Account { Id = ModelId.GenerateId(), Role = ZUserRole.Virtual, CreatedAt = ZEnv.Now };
                _accounts.Add(visitor);
                return Open(visitor, installId);
            }
        }

        /// <summary>The live visitor session of an install, opened on its first request.</summary>
        public Session VisitorFor(string installId)
        {
            lock (_gate)
            {
                return _sessions.LastOrDefault(s => s.InstallId == installId && s.DeletedAt == null && s.User.Role == ZUserRole.Virtual)
                    ?? Visit(installId);
            }
        }

        /// <summary>The live session an access token belongs to, or null.</summary>
        public Session FindByAccessToken(string accessToken)
        {
            lock (_gate)
            {
                return _sessions.FirstOrDefault(s => s.AccessToken == accessToken && s.DeletedAt == null && s.AccessTokenExpiresAt > ZEnv.Now);
            }
        }

        public Account FindUser(string userId)
        {
            lock (_gate)
            {
                return _accounts.FirstOrDefault(a => a.Id == userId);
            }
        }

        /// <summary>
        /// A new account, unconfirmed until its code comes back. A visitor's session signing up
        /// becomes the account: the visitor's id is kept.
        /// </summary>
        public Session SignUp(IZContext context, string username, string email, string password, string installId, Session visitor = null)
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
            lock (_gate)
            {
                username = string.IsNullOrEmpty(username) ? email : username;
                if (_accounts.Any(a => Same(a.Username, username) || Same(a.Email, email) || Same(a.Username, email) || Same(a.Email, username)))
                {
                    throw new ParameterZException(context, "This user name or email address is already taken");
                }
                Account account = visitor?.User is { Role: ZUserRole.Virtual or ZUserRole.Visitor } v ? v : new Account { Id = ModelId.GenerateId(), CreatedAt = ZEnv.Now };
                if (!_accounts.Contains(account))
                {
                    _accounts.Add(account);
                }
                account.Username = username;
                account.Email = email;
                account.Role = ZUserRole.Unconfirmed;
                account.Salt = RandomNumberGenerator.GetBytes(16);
                account.PasswordHash = Hash(password, account.Salt);
                SendConfirmCode(account);
                if (visitor != null)
                {
                    Close(visitor);
                }
                return Open(account, installId ?? visitor?.InstallId);
            }
        }

        /// <summary>A new session for the account whose user name or email and password match.</summary>
        public Session LogIn(IZContext context, string username, string password, string installId)
        {
            lock (_gate)
            {
                Account account = _accounts.FirstOrDefault(a => a.PasswordHash != null && (Same(a.Username, username?.Trim()) || Same(a.Email, username?.Trim())));
                if (account == null || password == null || !CryptographicOperations.FixedTimeEquals(Hash(password, account.Salt), account.PasswordHash))
                {
                    throw new ParameterZException(context, WrongCredentials);
                }
                return Open(account, installId);
            }
        }

        /// <summary>
        /// Confirms an account's email with the code sent to it; refused as the confirm page
        /// reads it (VerificationRefusal).
        /// </summary>
        public Account Confirm(IZContext context, string userId, string code)
        {
            lock (_gate)
            {
                Account account = _accounts.FirstOrDefault(a => a.Id == userId);
                if (account == null || account.ConfirmCode == null)
                {
                    throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                }
                if (account.ConfirmAttempts >= MaxConfirmAttempts)
                {
                    throw new ParameterZException(context, VerificationRefusal.TooManyAttempts);
                }
                if (account.ConfirmCodeExpiresAt < ZEnv.Now)
                {
                    throw new ParameterZException(context, VerificationRefusal.Expired);
                }
                if (!string.Equals(account.ConfirmCode, code?.Trim(), StringComparison.Ordinal))
                {
                    account.ConfirmAttempts++;
                    throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                }
                account.ConfirmCode = null;
                if (account.Role == ZUserRole.Unconfirmed)
                {
                    account.Role = ZUserRole.User;
                }
                return account;
            }
        }

        /// <summary>Sends an unconfirmed account a new code.</summary>
        public void ResendConfirmCode(IZContext context, string userId)
        {
            lock (_gate)
            {
                Account account = _accounts.FirstOrDefault(a => a.Id == userId && a.Role == ZUserRole.Unconfirmed)
                    ?? throw new ParameterZException(context, VerificationRefusal.InvalidCode);
                SendConfirmCode(account);
            }
        }

        /// <summary>
        /// A still valid access token keeps its session; an expired one is renewed by its
        /// session's refresh token. Anything else is refused.
        /// </summary>
        public Session Renew(IZContext context, string accessToken, string refreshToken)
        {
            lock (_gate)
            {
                Session live = FindByAccessToken(accessToken);
                if (live != null)
                {
                    return live;
                }
                Session session = _sessions.FirstOrDefault(s => s.RefreshToken != null && s.RefreshToken == refreshToken && s.DeletedAt == null && s.ExpiresAt > ZEnv.Now);
                if (session == null)
                {
                    throw new ParameterZException(context, "The session cannot be renewed: log in again");
                }
                session.AccessToken = ModelId.GenerateId(32);
                session.RefreshToken = ModelId.GenerateId(32);
                session.AccessTokenExpiresAt = ZEnv.Now + _accessLifetime;
                session.ExpiresAt = ZEnv.Now + _refreshLifetime;
                return session;
            }
        }

        /// <summary>Ends a session; the install goes on as a new visitor.</summary>
        public Session LogOut(Session session, string installId)
        {
            lock (_gate)
            {
                if (session != null)
                {
                    Close(session);
                }
            }
            return Visit(installId ?? session?.InstallId);
        }

        public Account ChangePassword(IZContext context, string userId, string currentPassword, string password)
        {
            lock (_gate)
            {
                Account account = _accounts.FirstOrDefault(a => a.Id == userId && a.PasswordHash != null)
                    ?? throw new NotFoundZException(context, "No such account");
                if (currentPassword != null && !CryptographicOperations.FixedTimeEquals(Hash(currentPassword, account.Salt), account.PasswordHash))
                {
                    throw new ParameterZException(context, WrongCredentials);
                }
                if (string.IsNullOrEmpty(password))
                {
                    throw new ParameterZException(context, "A password is required");
                }
                account.Salt = RandomNumberGenerator.GetBytes(16);
                account.PasswordHash = Hash(password, account.Salt);
                return account;
            }
        }

        private Session Open(Account account, string installId)
        {
            var session = new Session
            {
                Id = ModelId.GenerateId(),
                InstallId = installId,
                User = account,
                AccessToken = ModelId.GenerateId(32),
                RefreshToken = ModelId.GenerateId(32),
                CreatedAt = ZEnv.Now,
                AccessTokenExpiresAt = ZEnv.Now + _accessLifetime,
                ExpiresAt = ZEnv.Now + _refreshLifetime,
            };
            _sessions.Add(session);
            return session;
        }

        private static void Close(Session session)
        {
            session.DeletedAt = ZEnv.Now;
            session.RefreshToken = null;
        }

        private void SendConfirmCode(Account account)
        {
            account.ConfirmCode = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
            account.ConfirmCodeExpiresAt = ZEnv.Now.AddDays(1);
            account.ConfirmAttempts = 0;
            Outbox.Add((account.Email, account.Id, account.ConfirmCode));
        }

        private static bool Same(string a, string b) => a != null && b != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static byte[] Hash(string password, byte[] salt) =>
            Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 100000, HashAlgorithmName.SHA256, 32);
    }
}
