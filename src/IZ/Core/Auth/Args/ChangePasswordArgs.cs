using IZ.Core.Data;

namespace IZ.Core.Auth.Args
{
    /// <summary>
    /// A new password for an account, with the reset token when the caller is not signed in.
    /// </summary>
    public class ChangePasswordArgs : TransientObject
    {
        public string UserId { get; set; }

        public string Token { get; set; }

        public string Password { get; set; }
    }
}
