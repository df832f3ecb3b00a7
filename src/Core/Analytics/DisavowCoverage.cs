/*
 * Reads a disavow list and works out which registrable roots it already covers and which should be
 * added as whole-domain entries. The constructor keeps the "domain:" entries and counts, for each
 * registrable root, how many listed domains sit below it. RegistrableRoot, the suffix tables and
 * the embedded shared-suffix list decide what a root is and whether a single owner holds it.
 * Qualifies, RootsToAppend and AppendRoots turn roots with three or more listed subdomains into
 * new lines appended to the file text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Analytics
{
    public sealed class DisavowCoverage
    {
        public const string ResourceName = "Veldetro.Core.Analytics.disavow.txt";

        readonly HashSet<string> domains;
        readonly Dictionary<string, int> subdomainCounts;

        public DisavowCoverage(string text)
        {
            var lines = text.Split('\n')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .ToList();
            // Counts every nonblank line, whether or not it is a domain entry.
            LineCount = lines.Count;
            // Only "domain:" lines, with the prefix matched in any case, are kept; each is
            // trimmed, lowercased and stripped of a trailing dot, and other lines are ignored.
            domains = new HashSet<string>(
                lines.Where(s => s.StartsWith("domain:", StringComparison.OrdinalIgnoreCase))
                    .Select(s => Normalize(s.Substring("domain:".Length)))
                    .Where(s => s.Length > 0),
                StringComparer.OrdinalIgnoreCase);
            // Counts only domains below their root: "a.example.com", "b.example.com" and
            // "c.example.com" give example.com a count of 3, while "example.com" itself adds
            // nothing.
            subdomainCounts = domains
                .Where(d => !string.Equals(d, RegistrableRoot(d), StringComparison.OrdinalIgnoreCase))
                .GroupBy(RegistrableRoot, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Count(), StringComparer.OrdinalIgnoreCase);
        }

        public int LineCount { get; }

        public static DisavowCoverage Uploaded()
            => new DisavowCoverage(Core.WebPages.SiteFacts.ReadEmbeddedLedger(ResourceName)
                ?? throw new InvalidOperationException("Missing disavow resource."));

        /// <summary>
        /// The registrable root of a host: its last two labels, or its last three under a known
        /// two-label suffix or a generic second level beneath a two-letter top-level domain.
        /// </summary>
        public static string RegistrableRoot(string host)
        {
            var labels = Normalize(host).Split('.');
            if (labels.Length < 2) return "";
            var tail = string.Join(".", labels.Skip(labels.Length - 2));
            var keep = TwoLabelSuffixes.Contains(tail)
                || (labels[labels.Length - 1].Length == 2
                    && GenericSecondLevels.Contains(labels[labels.Length - 2]));
            var width = keep ? 3 : 2;
            return labels.Length >= width
                ? string.Join(".", labels.Skip(labels.Length - width))
                : "";
        }

        static string Normalize(string host) => host.Trim().TrimEnd('.').ToLowerInvariant();

        /// <summary>
        /// Loaded once during type initialization from an embedded list; a missing resource throws
        /// there.
        /// </summary>
        static readonly HashSet<string> SharedSuffixes = new HashSet<string>(
            (Core.WebPages.SiteFacts.ReadEmbeddedLedger("Veldetro.Core.Analytics.disavow-shared-suffixes.txt")
                ?? throw new InvalidOperationException("Missing disavow shared suffix resource."))
                .Split('\n')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0),
            StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A root that equals or ends with a shared suffix belongs to many owners and is never
        /// treated as one site.
        /// </summary>
        static bool SingleOwner(string root)
            => root.Length > 0
                && !SharedSuffixes.Any(s => root.Equals(s, StringComparison.OrdinalIgnoreCase)
                    || root.EndsWith("." + s, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Whether the root is not a shared suffix and has at least three disavowed subdomains.
        /// </summary>
        public bool Qualifies(string root)
            => SingleOwner(root)
                && subdomainCounts.TryGetValue(root, out var n)
                && n >= 3;

        public bool Covers(string root)
        {
            // Normalized here because callers may pass raw hosts, while the sets already hold
            // normalized values.
            root = Normalize(root);
            if (domains.Contains(root)) return true;
            // Unlike Qualifies, a single listed subdomain below a single-owner root is enough for
            // coverage.
            return SingleOwner(root) && subdomainCounts.ContainsKey(root);
        }

        /// <summary>
        /// Qualifying roots not yet listed, sorted ordinally so the output is stable.
        /// </summary>
        public List<string> RootsToAppend()
            => subdomainCounts.Keys
                .Where(r => Qualifies(r) && !domains.Contains(r))
                .OrderBy(r => r, StringComparer.Ordinal)
                .ToList();

        public string AppendRoots(string original)
        {
            var roots = RootsToAppend();
            if (roots.Count == 0) return original;
            // Keeps the file's line-ending style, using CRLF when any is present.
            var eol = original.Contains("\r\n") ? "\r\n" : "\n";
            // Adds a break before the new lines only when the text is nonempty and lacks a final
            // newline, and always ends with one.
            return original
                + (original.Length > 0 && !original.EndsWith("\n", StringComparison.Ordinal) ? eol : "")
                + string.Join(eol, roots.Select(r => "domain:" + r))
                + eol;
        }

        // Registries that accept second-level registrations directly beneath the suffix, so the
        // label above it names the site.
        static readonly HashSet<string> TwoLabelSuffixes = new HashSet<string>(
            new[] {
                "us.com", "uk.com", "eu.com", "gb.com", "de.com", "br.com", "cn.com",
                "jpn.com", "ru.com", "sa.com", "za.com", "kr.com", "co.com",
                "gb.net", "uk.net", "hu.net", "se.net", "us.org"
            }, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Second-level labels under a two-letter top-level domain that count as part of the
        /// suffix.
        /// </summary>
        static readonly HashSet<string> GenericSecondLevels = new HashSet<string>(
            new[] { "co", "com", "net", "org", "ac", "gov", "edu", "or", "ne", "go", "gob", "ltd", "plc" },
            StringComparer.OrdinalIgnoreCase);
    }
}
