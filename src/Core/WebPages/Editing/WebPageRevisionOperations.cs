using System;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// The operation ids revisions are recorded under.
    /// </summary>
    public static class WebPageRevisionOperations
    {
        public const string BookPrefix = "book:";

        /// <summary>
        /// Whether the operation is a book edit ("book:{digest}:{role}"); the digest and role are
        /// left to the caller.
        /// </summary>
        public static bool AllowsBookEdit(string operationId) =>
            operationId != null && operationId.StartsWith(BookPrefix, StringComparison.Ordinal);
    }
}
