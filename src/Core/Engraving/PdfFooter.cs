using System;

namespace Veldetro.Core.Engraving
{
    /// <summary>
    /// Page-footer geometry and links for PDF sheet music. Pure C#, no
    /// dependencies.
    /// </summary>
    public static class PdfFooter
    {
        public const int LayoutVersion = 3;

        /// <summary>PDF points per millimetre.</summary>
        public const float PointsPerMillimetre = 2.8346457f;

        /// <summary>Width and height of the footer's safe zone (180 x 250 mm), in points.</summary>
        public const float SafeWidthPoints = 510.23624f;
        public const float SafeHeightPoints = 708.66144f;

        /// <summary>Footnote-class type size, in points.</summary>
        public const float FontPoints = 9f;

        public const string Brand = "Calrotec.com";

        /// <summary>UTM vocabulary.</summary>
        public const string Source = "sheet-music-pdf";
        public const string Medium = "download";
        public const string Campaign = "pdf-watermark";

        /// <summary>Engraving-space font size that renders FontPoints type at the safe-zone scale.</summary>
        public static float EngravingFontSize(float pageWidth, float pageHeight)
        {
            // A zero or negative size would make the division meaningless. The exception names
            // pageWidth even when only the height is invalid.
            if (pageWidth <= 0 || pageHeight <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(pageWidth));
            }

            return FontPoints / Math.Min(SafeWidthPoints / pageWidth, SafeHeightPoints / pageHeight);
        }

        /// <summary>Website link to a song's sheet music page, tagged with UTM parameters.</summary>
        public static string LinkFor(string slug) => TaggedLink("/sheet-music", Source, slug);

        /// <summary>Website link for a reference PDF, tagged with UTM parameters.</summary>
        public static string ReferenceLinkFor(string canonicalPath, string designId) =>
            TaggedLink("/" + canonicalPath.TrimStart('/'), "reference-pdf", designId);

        private static string TaggedLink(string path, string source, string content)
        {
            return "https://calrotec.com" + path
                + "?utm_source=" + source + "&utm_medium=" + Medium + "&utm_campaign=" + Campaign
                + (string.IsNullOrEmpty(content) ? "" : "&utm_content=" + Uri.EscapeDataString(content));
        }

        /// <summary>Footer label: the title beside the page number, or the page number
        /// alone when there is no title.</summary>
        public static string LeftLabel(string title, int pageNumber)
        {
            var folio = pageNumber.ToString();
            if (string.IsNullOrWhiteSpace(title))
            {
                return folio;
            }

            return title.Trim() + " \u00b7 " + folio;
        }

        /// <summary>Longest prefix plus ellipsis that fits maxWidth, found by bisection.</summary>
        public static string Fit(string text, float maxWidth, Func<string, float> measure)
        {
            if (string.IsNullOrEmpty(text) || maxWidth <= 0)
            {
                return "";
            }
            if (measure(text) <= maxWidth)
            {
                return text;
            }
            // When even the ellipsis alone does not fit, the result is empty.
            if (measure("\u2026") > maxWidth)
            {
                return "";
            }

            var lo = 0; // largest known fit
            var hi = text.Length; // smallest known non-fit
            while (lo < hi)
            {
                // Rounding the midpoint up ensures lo always advances, so the loop ends.
                var mid = (lo + hi + 1) / 2;
                // Trailing spaces are dropped before the ellipsis, so the width measured is the
                // width of the string that is returned.
                var candidate = text.Substring(0, mid).TrimEnd() + "\u2026";
                if (measure(candidate) <= maxWidth)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid - 1;
                }
            }
            // A zero-length prefix yields the empty string rather than a lone ellipsis.
            return lo == 0 ? "" : text.Substring(0, lo).TrimEnd() + "\u2026";
        }
    }
}
