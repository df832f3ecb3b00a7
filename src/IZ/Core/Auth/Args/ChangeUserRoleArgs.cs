/*
 * Arguments naming a user and the role to give them.
 */
using IZ.Core.Data;

namespace IZ.Core.Auth.Args
{
    public class ChangeUserRoleArgs : TransientObject
    {
        public string UserId { get; set; }

        public ZUserRole Role { get; set; }
    }
}
