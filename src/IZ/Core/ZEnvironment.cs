namespace IZ.Core
{
    /// <summary>
    /// Where the app runs, from the most local to live.
    /// </summary>
    public enum ZEnvironment
    {
        Test,
        Development,
        Dev = Development,
        Staging,
        Production,
        Live = Production,
    }
}
