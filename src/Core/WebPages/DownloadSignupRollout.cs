using System;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Release switch for the download signup flow, read from an environment variable.
    /// </summary>
    public static class DownloadSignupRollout
    {
        /// <summary>
        /// Only the exact value "1" enables the flow; "true" or " 1" leave it off.
        /// </summary>
        public const string Variable = "CALROTEC_DOWNLOAD_SIGNUP";

        /// <summary>
        /// Per-thread override for the switch; when null the environment variable decides.
        /// </summary>
        [ThreadStatic]
        public static bool? Force;

        public static bool Enabled =>
            Force
            ?? string.Equals(Environment.GetEnvironmentVariable(Variable), "1", StringComparison.Ordinal);

        /// <summary>
        /// Matches ".pdf" case-insensitively and is always false when the flow is off or id is
        /// null.
        /// </summary>
        public static bool BlocksPublicPdf(string id) =>
            Enabled && id != null && id.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
    }
}
