namespace IZ.Core.Api
{
    /// <summary>
    /// Builds the requests sent to the server; the app's own service provider registers it.
    /// </summary>
    public interface IApiRequestFactory
    {
    }
}
