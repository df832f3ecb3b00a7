using IZ.Core.Auth;

namespace IZ.Core
{
    /// <summary>
    /// The user roles that carry staff powers.
    /// </summary>
    public static class ZSecurityRole
    {
        public const ZUserRole Moderator = ZUserRole.Moderator;
        public const ZUserRole Admin = ZUserRole.Admin;
    }
}
