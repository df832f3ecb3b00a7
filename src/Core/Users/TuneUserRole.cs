using IZ.Core.Auth;

namespace Veldetro.Core.Users
{
    /// <summary>
    /// The program's names for the user roles it checks, as the framework's ZUserRole values, so a
    /// user's Role compares with them directly.
    /// </summary>
    public static class TuneUserRole
    {
        public const ZUserRole None = ZUserRole.Visitor;
        public const ZUserRole Virtual = ZUserRole.Virtual;
        public const ZUserRole User = ZUserRole.User;
        public const ZUserRole TeacherOrAdmin = ZUserRole.Moderator;
        public const ZUserRole Admin = ZUserRole.Admin;
    }
}
