namespace IZ.Core.Auth
{
    /// <summary>
    /// The names of the access policies members are authorized with.
    /// </summary>
    public static class ZPolicy
    {
        public const string None = "None";
        public const string VirtualUser = "VirtualUser";
        public const string UnconfirmedUser = "UnconfirmedUser";
        public const string ConfirmedUser = "ConfirmedUser";
        public const string CurrentUser = "CurrentUser";
        public const string Admin = "Admin";
    }
}
