using System;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// The language the app's own text is shown in: "es" or "en".
    /// </summary>
    public static class LocaleResolver
    {
        /// <summary>
        /// A language tag reduced to a supported language: any Spanish tag ("es", "es-MX",
        /// "ES_es") is "es", everything else, null included, is "en".
        /// </summary>
        public static string Canonical(string language)
        {
            if (string.IsNullOrWhiteSpace(language)) return "en";
            var primary = language.Trim().Split('-', '_')[0];
            return string.Equals(primary, LocaleTwins.Es, StringComparison.OrdinalIgnoreCase) ? LocaleTwins.Es : "en";
        }

        /// <summary>
        /// A Spanish page shows Spanish; otherwise the stored locale decides, and without one the
        /// device language.
        /// </summary>
        public static string Resolve(string pagePath, string storedLocale, string deviceLanguage)
        {
            if (LocaleTwins.IsSpanish(pagePath)) return LocaleTwins.Es;
            if (!string.IsNullOrWhiteSpace(storedLocale)) return Canonical(storedLocale);
            return Canonical(deviceLanguage);
        }
    }
}
