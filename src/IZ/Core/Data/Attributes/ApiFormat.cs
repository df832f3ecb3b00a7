namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// The named formats a member can be limited to; <see cref="Default"/> is the format of a
    /// request that names none.
    /// </summary>
    public static class ApiFormat
    {
        public const string Default = null;
        public const string Me = "Me";
        public const string Full = "Full";
        public const string SessionRenewal = "SessionRenewal";
    }
}
