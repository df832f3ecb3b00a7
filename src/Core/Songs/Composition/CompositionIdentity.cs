namespace Veldetro.Core.Songs.Composition
{
    /// <summary>
    /// The identifiers a composition save hands out and reads back from a link.
    /// </summary>
    public static class CompositionIdentity
    {
        public const int MaxSaveIdLength = 128;

        /// <summary>
        /// A bounded id of letters, digits, '-' and '_', so it travels in a path or query as it is.
        /// </summary>
        public static bool CheckSaveId(string id)
        {
            if (string.IsNullOrEmpty(id) || id.Length > MaxSaveIdLength) return false;
            foreach (var c in id)
            {
                if (!(c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '-' || c == '_'))
                    return false;
            }
            return true;
        }
    }
}
