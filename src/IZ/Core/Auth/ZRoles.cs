using System;
using System.Collections.Generic;

namespace IZ.Core.Auth
{
    public static class ZRoles
    {
        public static IReadOnlyList<ZUserRole> AllRoles { get; } = Enum.GetValues<ZUserRole>();

        /// <summary>
        /// A visitor or an account made for one without signing up.
        /// </summary>
        public static bool IsVirtualUser(this ZUserRole role) => role <= ZUserRole.Virtual;

        /// <summary>
        /// An account someone signed up for.
        /// </summary>
        public static bool IsRealUser(this ZUserRole role) => role > ZUserRole.Virtual;

        /// <summary>
        /// A user who has not signed up: a visitor or a virtual account.
        /// </summary>
        public static bool IsVisitor(this IZUser user) => user.Role.IsVirtualUser();
    }
}
