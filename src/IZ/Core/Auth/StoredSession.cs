using System;

namespace IZ.Core.Auth
{
    /// <summary>
    /// The session a device keeps between launches: who is signed in and the tokens to act for them.
    /// </summary>
    public class StoredSession
    {
        public string UserId { get; set; }

        public ZUserRole UserRole { get; set; }

        public string AccessToken { get; set; }

        public DateTime? AccessTokenExpiresAt { get; set; }

        public string RefreshToken { get; set; }

        public DateTime? ExpiresAt { get; set; }
    }
}
