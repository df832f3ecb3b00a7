using System;
using System.Collections.Generic;
using System.IO;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The paths that moved and are answered by a redirect of the web server rather than by their
    /// page row: one "old/path" or "old/path -> new/path" a line of the embedded list.
    /// </summary>
    public static class SeoRedirectPaths
    {
        public const string ResourceName = "Veldetro.Core.WebPages.seo-redirects.txt";

        private static readonly Lazy<HashSet<string>> Paths = new Lazy<HashSet<string>>(() => Parse(ReadEmbedded()));

        /// <summary>Whether the path is redirected; a leading or trailing slash does not matter.</summary>
        public static bool Answers(string path)
            => !string.IsNullOrWhiteSpace(path) && Paths.Value.Contains(path.Trim().Trim('/'));

        public static HashSet<string> Parse(string text)
        {
            var paths = new HashSet<string>(StringComparer.Ordinal);
            foreach (var raw in (text ?? string.Empty).Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal)) continue;
                var arrow = line.IndexOf("->", StringComparison.Ordinal);
                var from = (arrow >= 0 ? line.Substring(0, arrow) : line).Trim().Trim('/');
                if (from.Length > 0) paths.Add(from);
            }
            return paths;
        }

        private static string ReadEmbedded()
        {
            using var stream = typeof(SeoRedirectPaths).Assembly.GetManifestResourceStream(ResourceName);
            if (stream == null) return null;
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }
    }
}
