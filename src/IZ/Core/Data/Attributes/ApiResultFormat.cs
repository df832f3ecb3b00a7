namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// The formats of a query's result: <see cref="Full"/> for the item itself, <see cref="Score"/>
    /// for what a score's page carries along with it.
    /// </summary>
    public static class ApiResultFormat
    {
        public const string Full = "Full";
        public const string Score = "Score";
    }
}
