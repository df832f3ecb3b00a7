using System;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Reads a key back out of a scale page's slug, "f-sharp-minor-scale".
    /// </summary>
    public static class ScaleSlugs
    {
        public const string Suffix = "-scale";

        /// <returns>The key whose scale slug this is, or null.</returns>
        public static KeySignature ParseScaleSlug(string slug)
        {
            if (string.IsNullOrEmpty(slug) || !slug.EndsWith(Suffix, StringComparison.Ordinal)) return null;
            var keySlug = slug.Substring(0, slug.Length - Suffix.Length).ToLowerInvariant();
            return MusicPageFacts.AllKeys.FirstOrDefault(k => MusicPageFacts.KeySlug(k) == keySlug);
        }
    }
}
