using System;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Auth;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A PDF download action offered in a page section.
    /// </summary>
    public sealed class PdfOffer
    {
        /// <summary>Distinct refusal code for URL download before email confirmation.</summary>
        public const string VerifyEmailReason = "verify-email";

        /// <summary>Distinct purchase-route code for too few coins.</summary>
        public const string InsufficientCoinsReason = "insufficient-coins";

        /// <summary>True only when an account below the required role pays for a non-free PDF.</summary>
        public static bool RequiresVerifiedEmail(ZUserRole role, int coinCost) =>
            coinCost > 0 && role < ZUserRole.Guest;

        /// <summary>Only fixed same-origin song routes may be spliced into signup/login return URLs.</summary>
        public static string ReturnPath(string pageId, string sectionId = null)
        {
            // Rejects ids that are blank, over 200 chars, rooted, or carry query, fragment or
            // backslash, so "/" + id stays one local path.
            if (string.IsNullOrWhiteSpace(pageId) || pageId.Length > 200
                || pageId.StartsWith("/", StringComparison.Ordinal)
                || pageId.IndexOfAny(new[] { '?', '#', '\\' }) >= 0)
                return null;
            // Any whitespace or control char, such as a newline, rejects the id.
            foreach (var character in pageId)
                if (char.IsControl(character) || char.IsWhiteSpace(character)) return null;
            var song = EmailLinks.SafeReturnPath("/" + pageId);
            if (song == null) return null;
            // A section id is used only when it starts with this page id plus "#"; if it fails,
            // the song path is the fallback.
            return sectionId != null && sectionId.StartsWith(pageId + "#", StringComparison.Ordinal)
                ? EmailLinks.SafeReturnPath("/" + sectionId) ?? song
                : song;
        }

        /// <summary>Exact client copy for the coin-purchase refusal.</summary>
        public static string InsufficientCoinsMessage(int coinCost) =>
            $"You need {coinCost} coins to download this. Play lessons to earn coins.";

        /// <summary>Machine-detected so the UI does not depend on this prose.</summary>
        public static bool IsEmailVerificationRefusal(IZContext context, string body) =>
            RefusalReason(context, body) == VerifyEmailReason;

        /// <summary>Machine-detected so the UI does not depend on this prose.</summary>
        public static bool IsInsufficientCoinsRefusal(IZContext context, string body) =>
            RefusalReason(context, body) == InsufficientCoinsReason;

        static string RefusalReason(IZContext context, string body)
        {
            // Blank or over-1024-char bodies yield no reason, so they count as neither refusal.
            if (string.IsNullOrWhiteSpace(body) || body.Length > 1024) return null;
            // Unreadable JSON returns null rather than throwing to the caller.
            try { return ZJson.DeserializeObject<DownloadRefusal>(context, body)?.Reason; }
            catch { return null; }
        }

        public sealed class DownloadRefusal
        {
            [System.Text.Json.Serialization.JsonPropertyName("reason")]
            public string Reason { get; set; }
        }

        /// <summary>
        /// The PDF action types. MIDI/MusicXML are deliberately outside this set.
        /// </summary>
        public static bool IsPdf(WebPageActionType type) =>
            type == WebPageActionType.DownloadSheetMusicPdf
            || type == WebPageActionType.DownloadReferencePdf;

        /// <summary>
        /// A purchase URL yields the product id; its file id is used only when the action has none
        /// of its own.
        /// </summary>
        public static PdfOffer From(WebPageAction action, string sectionId)
        {
            string productId = null;
            string route = null;
            if (PdfPurchaseRoute.TryParse(action.Url, out var parsedProductId, out var parsedFileId))
            {
                productId = parsedProductId;
                route = parsedFileId;
            }

            return new PdfOffer
            {
                ActionId = action.Id,
                DesignId = action.DesignId,
                Title = action.Title,
                PageCount = action.PageCount,
                FileId = string.IsNullOrEmpty(action.FileId) ? route : action.FileId,
                FileVersionId = action.FileVersionId,
                ProductId = productId,
                CoinCost = action.CoinCost,
                SectionId = sectionId,
                Url = action.Url,
                ActionType = action.ActionType
            };
        }

        public string ActionId { get; set; } = "";
        public string DesignId { get; set; }
        public string Title { get; set; } = "";

        /// <summary>
        /// Page count, or null when unknown.
        /// </summary>
        public int? PageCount { get; set; }
        public string FileId { get; set; }
        public string FileVersionId { get; set; }
        public string SectionId { get; set; } = "";
        public string Url { get; set; } = "";
        public string ProductId { get; set; }
        /// <summary>
        /// ushort keeps the cost in 0 to 65535, so no negative price is possible.
        /// </summary>
        public ushort CoinCost { get; set; }
        public WebPageActionType ActionType { get; set; }

        public bool IsFree => CoinCost == 0;

        /// <summary>
        /// Download line for signup/purchase modals: page count when known, then the price.
        /// </summary>
        public string SignupDescription =>
            (PageCount is { } n ? $"{n} pages · " : "")
            + (IsFree ? "Free PDF" : $"PDF · {CoinCost} coins after signup");
    }
}
