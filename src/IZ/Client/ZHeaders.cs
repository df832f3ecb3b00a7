namespace IZ.Client
{
    /// <summary>The headers a client sends with each request.</summary>
    public static class ZHeaders
    {
        public const string Authorization = "Authorization";

        /// <summary>The install the request comes from; a visitor without a session is known by it.</summary>
        public const string ClientId = "X-Client-Id";
    }
}
