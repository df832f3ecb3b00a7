namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// The formats a member is sent in: <see cref="Lite"/> for lists and cards, <see cref="Full"/>
    /// for a single item opened on its own.
    /// </summary>
    public static class ApiTransferFormat
    {
        public const string Lite = "Lite";
        public const string Full = "Full";
    }
}
