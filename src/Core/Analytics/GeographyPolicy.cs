/*
 * Normalizes country codes and holds the European Economic Area member set.
 */
using System;
using System.Collections.Generic;

namespace Veldetro.Core.Analytics
{
    static class GeographyPolicy
    {
        internal static string Normalize(string country)
        {
            // Accepts only two ASCII letters after trimming and uppercasing, otherwise returns
            // null; " uk " becomes "GB".
            var trimmed = country?.Trim().ToUpperInvariant();
            if (trimmed == null || trimmed.Length != 2
                || trimmed[0] < 'A' || trimmed[0] > 'Z'
                || trimmed[1] < 'A' || trimmed[1] > 'Z') return null;
            return trimmed == "UK" ? "GB" : trimmed;
        }

        /// <summary>
        /// Thirty codes compared ordinally, so lookups expect uppercase input as Normalize returns
        /// it.
        /// </summary>
        internal static readonly HashSet<string> Eea = new HashSet<string>(StringComparer.Ordinal)
        {
            "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR",
            "HU", "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK",
            "SI", "ES", "SE", "IS", "LI", "NO"
        };
    }
}
