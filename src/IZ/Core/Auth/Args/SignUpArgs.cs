namespace IZ.Core.Auth.Args
{
    /// <summary>
    /// A new account: its login and its email address.
    /// </summary>
    public class SignUpArgs : LoginArgs
    {
        public string Email { get; set; }
    }
}
