using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages
{
    /// <summary>Resolves a breadcrumb trail server-side, following REDIRECT rows
    /// (page X now lives at page Y) to the live page.</summary>
    public static class BreadcrumbResolver
    {
        /// <summary>Follow at most this many REDIRECT hops.</summary>
        public const int MaxRedirectHops = 16;

        /// <summary>Packed format versioned in-band: <c>v1:</c> + the JSON path array.</summary>
        private const string Frame = "v1:";

        /// <summary>Packs a trail for the row: <c>v1:</c> + JSON array. Read it
        /// through <see cref="Unpack"/>.</summary>
        public static string Pack(IReadOnlyList<string> paths) => Frame + ZJson.SerializeObject(paths);

        /// <summary>Page ids of <paramref name="pageId"/>'s ancestors by path prefix, NEAREST first,
        /// trimmed to <paramref name="count"/>.</summary>
        public static List<string> AncestorIds(string pageId, int count)
        {
            // A page id is a slash path; each leading prefix is an ancestor. "a/b/c" yields "a/b"
            // then "a".
            var segments = pageId.Split('/');
            var ancestors = new List<string>();
            for (var depth = 1; depth < segments.Length; depth++)
                ancestors.Add(string.Join("/", segments.Take(depth)));
            // Reversed so the nearest ancestor comes first before trimming to count.
            ancestors.Reverse();
            return ancestors.Take(count).ToList();
        }

        /// <summary>Inverse of <see cref="Pack"/>: <c>null</c> for a null or empty value; an empty
        /// list for an unrecognised version or unreadable JSON.</summary>
        public static List<string> Unpack(string packed)
        {
            // Null means no stored trail, which differs from an empty list meaning a trail was
            // present but unreadable.
            if (string.IsNullOrEmpty(packed))
                return null;
            // Ordinal match on the version prefix; any other prefix is treated as an unknown
            // format, not an error.
            if (!packed.StartsWith(Frame, StringComparison.Ordinal))
                return new List<string>();
            try
            {
                // Range slice drops the "v1:" prefix; a JSON null also becomes an empty list.
                return ZJson.DeserializeObject<List<string>>(packed[Frame.Length..]) ?? new List<string>();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Walk redirects from <paramref name="path"/> to a live id. Only PUBLISHED targets
        /// count as endpoints — an unpublished target behaves exactly like a missing one.
        /// On failure <paramref name="reason"/> names the cause and null is returned.
        /// </summary>
        public static string Resolve(string path, IReadOnlyDictionary<string, WebPageContent> pages,
                                     out string reason)
        {
            // Ordinal set of ids already seen; revisiting one means the redirect chain loops.
            var visited = new HashSet<string>(StringComparer.Ordinal);
            // Inclusive bound allows the start page plus MaxRedirectHops targets, so 17 lookups at
            // most.
            for (var depth = 0; depth <= MaxRedirectHops; depth++)
            {
                // Checked before trimming, so every hop target, not only the first, must pass the
                // local-path rules.
                if (!IsLocalPath(path)) { reason = "offsite-or-invalid"; return null; }
                // Slashes are trimmed so "/a/b/" and "a/b" share one key for both the lookup and
                // the loop check.
                path = path.Trim('/');
                if (!visited.Add(path)) { reason = "redirect-loop"; return null; }
                if (!pages.TryGetValue(path, out var page)) { reason = "missing-target"; return null; }
                if (page.PublishedAt == null) { reason = "unpublished-target"; return null; }
                if (string.IsNullOrEmpty(page.RedirectToPath)) { reason = null; return page.Id; }
                // On the last allowed lookup a further redirect fails rather than being followed.
                if (depth == MaxRedirectHops) { reason = "redirect-cap"; return null; }
                path = page.RedirectToPath;
            }
            // Unreached while the cap check inside the loop returns first; kept so every path
            // assigns reason.
            reason = "redirect-cap";
            return null;
        }

        /// <summary>Local-only redirect targets: no scheme/host smuggling, no query/fragment,
        /// no traversal, sane length.</summary>
        public static bool IsLocalPath(string path) =>
            path.Length <= 200
            && !path.StartsWith("//", StringComparison.Ordinal)
            && path.IndexOf(':') < 0
            && path.IndexOf('?') < 0 && path.IndexOf('#') < 0
            && path.IndexOf('\\') < 0
            && path.IndexOf("..", StringComparison.Ordinal) < 0;
    }
}
