using System.Globalization;
using System.Text;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// The language a page is written in, and text compared without its accents.
    /// </summary>
    public static class ProseLocales
    {
        /// <summary>Spanish under <c>es/</c>, English otherwise.</summary>
        public static ProseLocale Of(string pageId)
            => LocaleTwins.IsSpanish(pageId) ? ProseLocale.Spanish : ProseLocale.English;

        /// <summary>"canción" gives "cancion", "pingüino" gives "pinguino".</summary>
        public static string FoldAccents(string text)
        {
            var folded = new StringBuilder();
            foreach (var c in (text ?? string.Empty).Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    folded.Append(c);
            }
            return folded.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
