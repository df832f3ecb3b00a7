/*
 * Recognises purchased-PDF URLs of the form /downloads/purchases/{product}/{file}, given either as
 * a local path or as an https URL on one fixed host. TryParse checks a URL and splits it.
 * RequestPathFor turns the two parts back into an escaped request path, and SafeFileName reduces a
 * file id to a header-safe leaf name.
 */
using System;
using System.Text;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Stable same-origin identity for a user-owned purchased PDF. The URL carries the
    /// product id and file id, never a token.
    /// </summary>
    public static class PdfPurchaseRoute
    {
        public const string Prefix = "/downloads/purchases/";

        /// <summary>
        /// The product id is escaped whole, but the file id is escaped segment by segment so that
        /// its slashes stay path separators. For example, product "a b" and file "x/y z.pdf" give
        /// /downloads/purchases/a%20b/x/y%20z.pdf.
        /// </summary>
        public static string RequestPathFor(string url) =>
            TryParse(url, out var productId, out var fileId)
                ? Prefix + Uri.EscapeDataString(productId) + "/"
                    + string.Join("/", Array.ConvertAll(fileId.Split('/'), Uri.EscapeDataString))
                : null;

        public static bool TryParse(string url, out string productId, out string fileId)
        {
            productId = "";
            fileId = "";
            if (string.IsNullOrWhiteSpace(url)) return false;
            var text = url.Trim();
            // These checks run on the whole trimmed text, so ".." or a backslash anywhere, even in
            // a query, fails the match.
            if (text.IndexOf("..", StringComparison.Ordinal) >= 0) return false;
            if (text.IndexOf('\\') >= 0) return false;
            if (text.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || text.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                // An http URL passes the prefix test but fails the scheme check. Only its
                // AbsolutePath is kept, which drops any query and fragment.
                if (!Uri.TryCreate(text, UriKind.Absolute, out var absolute)) return false;
                if (!string.Equals(absolute.Scheme, "https", StringComparison.OrdinalIgnoreCase)) return false;
                if (!string.Equals(absolute.Host, "songstore.example", StringComparison.OrdinalIgnoreCase)) return false;
                text = absolute.AbsolutePath;
            }
            if (!text.StartsWith("/", StringComparison.Ordinal)) return false;
            // For local paths the query is cut before the fragment. So
            // "/downloads/purchases/p/f.pdf?x#y" becomes "/downloads/purchases/p/f.pdf".
            var query = text.IndexOf('?');
            if (query >= 0) text = text.Substring(0, query);
            var fragment = text.IndexOf('#');
            if (fragment >= 0) text = text.Substring(0, fragment);
            if (!text.StartsWith(Prefix, StringComparison.Ordinal)) return false;
            var suffix = text.Substring(Prefix.Length);
            var slash = suffix.IndexOf('/');
            // A value of slash <= 0 means the product id is empty. A slash in the last position
            // means the file id is empty. The file id may contain more slashes.
            if (slash <= 0 || slash >= suffix.Length - 1) return false;
            productId = suffix.Substring(0, slash);
            fileId = suffix.Substring(slash + 1);
            // The "/" test rejects a suffix such as "p//", whose file id would be a bare slash.
            return productId.Length > 0 && fileId.Length > 0 && fileId != "/";
        }

        /// <summary>Last path segment, safe for a quoted header and as the proxy URL leaf.</summary>
        public static string SafeFileName(string fileId)
        {
            var text = fileId ?? "";
            var slash = text.LastIndexOf('/');
            if (slash >= 0) text = text.Substring(slash + 1);
            var builder = new StringBuilder();
            // Keeps only ASCII letters, digits, '.', '_' and '-'. For example, "docs/My Song
            // (1).pdf" becomes "MySong1.pdf", and a result with nothing left becomes "download".
            foreach (var ch in text)
                if (ch is >= 'A' and <= 'Z' or >= 'a' and <= 'z' or >= '0' and <= '9' or '.' or '_' or '-')
                    builder.Append(ch);
            return builder.Length > 0 ? builder.ToString() : "download";
        }
    }
}
