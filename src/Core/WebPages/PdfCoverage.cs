/*
 * Checks how a web page document carries its downloadable PDFs and returns the first broken rule
 * as a short message, or null when the page passes. PdfDesign holds the accepted design ids and
 * the matching rule. Problem counts reference and sheet-music download actions in every section,
 * then applies its rules in a fixed order: redirect, exemption, presence, counts, design and page
 * range.
 */
using IZ.Core;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core.WebPages
{
    public static class PdfDesign
    {
        /// <summary>
        /// IsKnown accepts this id as a design, but Problem refuses it as the design of a reference
        /// PDF.
        /// </summary>
        public const string Score = "SCORE";

        public static readonly string[] References = new[] { "N0", "N1", "N2", "N3", "N4", "S1", "K1", "C1", "C2", "H1", "P1", "P2", "T1", "H2", "H3", "H4", "E1", "B1" };

        /// <summary>
        /// Matching is ordinal and case-sensitive after trimming. One trailing "-es" is removed
        /// before the lookup, so "N2-es" matches "N2", but "SCORE-es" is unknown. Null or blank ids
        /// return false.
        /// </summary>
        public static bool IsKnown(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return false;
            }
            string trimmed = id.Trim();
            if (string.Equals(trimmed, Score, System.StringComparison.Ordinal))
            {
                return true;
            }
            if (trimmed.EndsWith("-es", System.StringComparison.Ordinal))
            {
                trimmed = trimmed.Substring(0, trimmed.Length - 3);
            }
            foreach (string design in References)
            {
                if (string.Equals(trimmed, design, System.StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public static class PdfCoverage
    {
        public const int MaxReferencePages = 3;

        /// <summary>
        /// The order of checks decides which message is returned: a redirecting page that also has
        /// an exemption gets the redirect message.
        /// </summary>
        public static string Problem(WebPageDocument doc)
        {
            if (doc == null)
            {
                return "the document is missing";
            }

            var redirecting = !string.IsNullOrWhiteSpace(doc.RedirectToPath);
            int referencePdfs = 0;
            int scorePdfs = 0;
            // References are counted across the whole page, but the sheet-music limit applies to
            // each section: two score PDFs in different sections pass, while two in one section
            // fail at once.
            foreach (WebPageDocumentSection section in doc.Sections)
            {
                int scoresHere = 0;
                foreach (WebPageDocumentAction action in section.Actions)
                {
                    if (action.ActionType == WebPageActionType.DownloadReferencePdf)
                    {
                        referencePdfs++;
                    }
                    else if (action.ActionType == WebPageActionType.DownloadSheetMusicPdf)
                    {
                        scorePdfs++;
                        scoresHere++;
                    }
                    if (scoresHere > 1)
                    {
                        return "a section has more than one sheet-music PDF";
                    }
                }
            }
            var hasExemption = !string.IsNullOrWhiteSpace(doc.PdfExemption);
            var declaresDesign = !string.IsNullOrWhiteSpace(doc.PdfDesignId);

            if (redirecting)
            {
                var carriesOwn = referencePdfs > 0 || scorePdfs > 0 || hasExemption || declaresDesign;
                return carriesOwn ? "a redirect inherits the canonical PDF and does not carry its own" : null;
            }

            if (hasExemption)
            {
                if (referencePdfs > 0 || scorePdfs > 0 || declaresDesign)
                {
                    return "an exemption replaces a PDF; it cannot sit beside one";
                }
                // Length is measured after trimming.
                return doc.PdfExemption.Trim().Length > 200 ? "the exemption is too long" : null;
            }

            if (referencePdfs == 0 && scorePdfs == 0)
            {
                return "the page needs one PDF or a written exemption";
            }
            if (referencePdfs > 1)
            {
                return "the page has more than one reference PDF";
            }
            if (referencePdfs == 1)
            {
                // Reached only with exactly one reference action, so this walk finds it. The
                // action's own DesignId takes precedence over the page's PdfDesignId.
                WebPageDocumentAction reference = null;
                foreach (WebPageDocumentSection section in doc.Sections)
                {
                    foreach (WebPageDocumentAction action in section.Actions)
                    {
                        if (action.ActionType == WebPageActionType.DownloadReferencePdf)
                        {
                            reference = action;
                        }
                    }
                }
                var design = reference?.DesignId ?? doc.PdfDesignId;
                // Example: an action with no DesignId on a page declaring "H3-es" passes. "SCORE"
                // passes IsKnown but is rejected here.
                if (!PdfDesign.IsKnown(design) || string.Equals(design, PdfDesign.Score, System.StringComparison.Ordinal))
                {
                    return "the reference PDF names no known design";
                }
                if (reference != null && reference.PageCount.HasValue && (reference.PageCount.Value < 1 || reference.PageCount.Value > MaxReferencePages))
                {
                    return "a reference PDF is 1 to 3 pages";
                }
            }

            // A page with only score PDFs may declare SCORE and no other design. When a reference
            // PDF sits beside scores, this rule does not apply.
            if (declaresDesign && !string.Equals(doc.PdfDesignId, PdfDesign.Score, System.StringComparison.Ordinal) && scorePdfs > 0 && referencePdfs == 0)
            {
                return "a score PDF cannot also declare a reference design";
            }
            // Mainly reached when the reference action has its own DesignId, which leaves the
            // page-level id unchecked until here.
            if (declaresDesign && !PdfDesign.IsKnown(doc.PdfDesignId))
            {
                return "the page names an unknown PDF design";
            }
            return null;
        }
    }
}
