using IZ.Core.Data;

namespace IZ.Core.Auth.Args
{
    /// <summary>
    /// The credentials of a login.
    /// </summary>
    public class LoginArgs : TransientObject
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
