namespace IZ.Core.Game
{
    /// <summary>Where a client signs in: the auth origin for the public, and the one the server side uses.</summary>
    public class ZAuthOptions
    {
        public string PublicUrl { get; set; }

        public string PrivateUrl { get; set; }
    }
}
