using IZ.Core.Data;

namespace IZ.Core.Auth.Args
{
    /// <summary>
    /// The code sent to an account's email address, to confirm it.
    /// </summary>
    public class VerifyUserCodeArgs : TransientObject
    {
        public string UserId { get; set; }

        public string Code { get; set; }
    }
}
