/*
 * Arguments naming a user and the new username to give them.
 */
using IZ.Core.Data;

namespace IZ.Core.Auth.Args
{
    public class ChangeUsernameArgs : TransientObject
    {
        public string UserId { get; set; }

        public string Username { get; set; }
    }
}
