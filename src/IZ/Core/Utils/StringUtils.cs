using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IZ.Core.Utils
{
    /// <summary>
    /// Case and slug conversions. Words are split at spaces, punctuation and case changes
    /// ("PianoChords", "piano_chords" and "piano-chords" are the same two words).
    /// </summary>
    public static class StringUtils
    {
        private static readonly HashSet<string> MinorWords = new(StringComparer.OrdinalIgnoreCase)
        {
            "a", "an", "and", "as", "at", "by", "for", "in", "of", "on", "or", "the", "to",
        };

        public static IEnumerable<string> SplitWords(string text)
        {
            var word = new StringBuilder();
            for (var i = 0; i < (text?.Length ?? 0); i++)
            {
                var c = text[i];
                if (!char.IsLetterOrDigit(c))
                {
                    if (word.Length > 0) yield return word.ToString();
                    word.Clear();
                    continue;
                }
                var startsWord = word.Length > 0 && char.IsUpper(c) &&
                    (char.IsLower(text[i - 1]) || char.IsDigit(text[i - 1]) || (i + 1 < text.Length && char.IsLower(text[i + 1]) && char.IsUpper(text[i - 1])));
                if (startsWord)
                {
                    yield return word.ToString();
                    word.Clear();
                }
                word.Append(c);
            }
            if (word.Length > 0) yield return word.ToString();
        }

        /// <summary>
        /// Lower-case words joined by hyphens, without accents: "Für Elise" gives "fur-elise".
        /// </summary>
        public static string Slugify(this string text) => ToKebabCase(RemoveAccents(text), true);

        public static string ToKebabCase(this string text, bool lower = true) => ToSnakeCase(text, lower, '-');

        public static string ToSnakeCase(this string text, bool lower = true, char separator = '_')
        {
            var words = SplitWords(text);
            return string.Join(separator, lower ? words.Select(w => w.ToLowerInvariant()) : words);
        }

        /// <summary>
        /// The words capitalized and run together: "double_sharp" gives "DoubleSharp".
        /// </summary>
        public static string ToTitleCase(this string text) => string.Concat(SplitWords(text).Select(Capitalize));

        /// <summary>
        /// The first word in lower case, the others capitalized, run together: "double_sharp" gives "doubleSharp".
        /// </summary>
        public static string ToCamelCase(this string text) =>
            string.Concat(SplitWords(text).Select((w, i) => i == 0 ? w.ToLowerInvariant() : Capitalize(w)));

        /// <summary>
        /// The words capitalized, with spaces: "piano-chords" gives "Piano Chords".
        /// </summary>
        public static string ToTitleWords(this string text) => string.Join(" ", SplitWords(text).Select(Capitalize));

        public static string ToTitleWords(this Enum value) => value.ToString().ToTitleWords();

        /// <summary>
        /// Title words with the small words ("of", "the", ...) in lower case after the first.
        /// </summary>
        public static string ToProperTitle(this string text) =>
            string.Join(" ", SplitWords(text).Select((w, i) => i > 0 && MinorWords.Contains(w) ? w.ToLowerInvariant() : Capitalize(w)));

        public static string ToProperTitle(this Enum value) => value.ToString().ToProperTitle();

        public static bool IsNumeric(string text) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _);

        private static string Capitalize(string word) =>
            word.Length == 0 ? word : char.ToUpperInvariant(word[0]) + word.Substring(1);

        private static string RemoveAccents(string text)
        {
            if (text == null) return null;
            var decomposed = text.Normalize(NormalizationForm.FormD);
            var ret = new StringBuilder(decomposed.Length);
            foreach (var c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) ret.Append(c);
            }
            return ret.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
