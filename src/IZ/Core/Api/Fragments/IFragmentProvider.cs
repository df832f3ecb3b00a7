namespace IZ.Core.Api.Fragments
{
    /// <summary>
    /// Supplies the fragments that requests select; the app's own service provider registers it.
    /// </summary>
    public interface IFragmentProvider
    {
    }
}
