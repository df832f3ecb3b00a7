using System.Globalization;

namespace Lib
{
    /// <summary>
    /// The device's language as a two-letter code.
    /// </summary>
    public static class LocaleHelper
    {
        public static string GetLanguageCode()
        {
            var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return string.IsNullOrEmpty(language) || language == CultureInfo.InvariantCulture.TwoLetterISOLanguageName ? "en" : language;
        }
    }
}
