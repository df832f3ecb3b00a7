namespace IZ.Core.Auth.Args
{
    /// <summary>
    /// The service that signs users up, in and out.
    /// </summary>
    public interface IZAuthenticator
    {
    }
}
