namespace Veldetro.Client
{
    /// <summary>
    /// The generated GraphQL client's entry point; the app keeps it to the Microsoft provider, where only the
    /// generated client registers it.
    /// </summary>
    public interface ITuneQuery
    {
    }
}
