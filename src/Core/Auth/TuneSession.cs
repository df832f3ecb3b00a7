using System;
using IZ.Core.Auth;
using IZ.Core.Data;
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

        public IZUser IZUser => User;

        public System.Threading.Tasks.Task<UserInstall> GetInstall() =>
            ResolveLocalId<UserInstall>(nameof(Install)).Optional();
    }
}
