using System;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// A signed-in session of a user on one install.
    /// </summary>
    public class TuneSession : ModelId, IZSession, ICreatedAt
    {
        public string UserId { get; set; }
        public TuneUser User { get; set; }

        public string InstallId { get; set; }
        public UserInstall Install { get; set; }

        public DateTime CreatedAt { get; set; }
        public DateTime? ExpiresAt { get; set; }

        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public DateTime? AccessTokenExpiresAt { get; set; }

        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// The app version the server asks this install to update to, if any.
        /// </summary>
        public string RecommendedVersion { get; set; }

        /// <summary>
        /// The download-signup receipt the session was opened with, so the download is granted once signed in.
        /// </summary>
        [ApiAuthorize(ZPolicy.CurrentUser)]
        [ApiFormat(null, "SessionRenewal")]
        [InputIgnore]
        public string DownloadSignupReceiptId { get; set; }

        [InputIgnore, OutputIgnore]
        public AnalyticsTrafficStatus AnalyticsTrafficStatus { get; set; }

        public IZUser IZUser => User;

        [ApiFormat(null, "Me", "SessionRenewal")]
        public System.Threading.Tasks.Task<TuneUser> GetUser() =>
            ResolveLocalId<TuneUser>(nameof(User)).Required();

        public System.Threading.Tasks.Task<UserInstall> GetInstall() =>
            ResolveLocalId<UserInstall>(nameof(Install)).Optional();

        /// <summary>
        /// Refuses a session whose install reports an app version older than <paramref name="minimum"/>.
        /// </summary>
        public async System.Threading.Tasks.Task RequireMinimumAppVersion(SemVersion minimum)
        {
            var version = (await GetInstall())?.Version;
            if (!string.IsNullOrWhiteSpace(version) && SemVersion.Parse(version) < minimum)
                throw new ParameterZException(Context, $"App version {version} is older than {minimum}; please update") { Reason = "upgrade" };
        }

        /// <summary>
        /// The session a device kept between launches; without the user's data the stored id and role stand for the user.
        /// </summary>
        public static TuneSession ForStoredSession(StoredSession stored, TuneUser user, Installation install) =>
            new()
            {
                UserId = stored.UserId,
                User = user ?? new TuneUser { Id = stored.UserId, Role = stored.UserRole },
                InstallId = install?.ClientId,
                Token = stored.AccessToken,
                RefreshToken = stored.RefreshToken,
                AccessTokenExpiresAt = stored.AccessTokenExpiresAt,
                ExpiresAt = stored.ExpiresAt,
            };
    }
}
