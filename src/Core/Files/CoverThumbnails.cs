using System;

namespace Veldetro.Core.Files {
    /// Utilities for the on-demand cover-thumbnail scheme: each
    /// `thumbs/<width>/<source>.webp` derivative is generated the first time
    /// it's asked for. The full-size `_cover.png` stays the source.
    /// [SourceOf] maps a derivative back to its source.
    public static class CoverThumbnails {
        /// Width of the primary variant.
        public const int Width = 480;

        /// The standard derivative width.
        public const int StandardWidth = 320;

        /// Path segment marking a derivative: `media/thumbs/<width>/<source
        /// path without .png>.webp`.
        public const string Slug = "thumbs";

        /// Output format of derivatives.
        public const string Extension = ".webp";

        /// The source extension replaced by [Extension].
        private const string SourceExtension = ".png";

        /// Songs root segment.
        private const string SongsSlug = "songs";

        /// The default-width cover URL to use in place of [coverUrl], or
        /// `coverUrl` itself when it isn't one of ours to rewrite. Absolute
        /// URLs are reduced to their path first.
        public static string UrlFor(string coverUrl) {
            // Uses the primary width, 480.
            return UrlFor(coverUrl, Width);
        }

        /// Variant-specific equivalent of [UrlFor]. Unexpected widths throw.
        public static string UrlFor(string coverUrl, int width) {
            // Only 320 and 480 are accepted; any other width throws before the URL is inspected.
            if (!IsWidth(width)) {
                throw new ArgumentOutOfRangeException(nameof(width));
            }
            if (string.IsNullOrWhiteSpace(coverUrl)) {
                return coverUrl;
            }

            var path = coverUrl;
            var schemeEnd = path.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0) {
                var firstSlash = path.IndexOf('/', schemeEnd + 3);
                if (firstSlash < 0) {
                    return coverUrl;
                }
                path = path.Substring(firstSlash);
            }

            // Drop any query string or fragment.
            var queryStart = path.IndexOfAny(new[] { '?', '#' });
            if (queryStart >= 0) {
                path = path.Substring(0, queryStart);
            }
            // Leading slashes are dropped so "/media/x" and "media/x" match the same prefix.
            path = path.TrimStart('/');

            var prefix = MediaPrefix;
            if (!path.StartsWith(prefix, StringComparison.Ordinal)) {
                // Not ours to rewrite: a path outside media/.
                return coverUrl;
            }

            var pathUnderMedia = path.Substring(prefix.Length);
            if (!IsCoverSource(pathUnderMedia)) {
                return coverUrl;
            }

            // Insert `thumbs/<width>/` right inside media and swap .png for .webp.
            var source = pathUnderMedia.Substring(0, pathUnderMedia.Length - SourceExtension.Length);
            // "media/songs/a/_cover.png" at width 320 becomes
            // "/media/thumbs/320/songs/a/_cover.webp".
            return $"/{prefix}{Slug}/{width}/{source}{Extension}";
        }

        /// The source media path (.../_cover.png) behind a derivative media
        /// path, or `null` when [mediaPath] isn't one. The inverse mapping to
        /// [UrlFor].
        public static string SourceOf(string mediaPath) {
            // Expects a path under media without that prefix, such as
            // "thumbs/480/lessons/x/_cover.webp".
            var width = WidthOf(mediaPath);
            if (width == null) {
                return null;
            }
            var prefix = $"{Slug}/{width.Value}/";
            if (!mediaPath.StartsWith(prefix, StringComparison.Ordinal)
                || !mediaPath.EndsWith(Extension, StringComparison.Ordinal)) {
                return null;
            }
            var derived = mediaPath.Substring(prefix.Length, mediaPath.Length - prefix.Length - Extension.Length)
                + SourceExtension;
            // Round-trips only when the source would itself be rewritten by UrlFor, so arbitrary
            // thumbs paths are rejected.
            return IsCoverSource(derived) ? derived : null;
        }

        /// The derivative width encoded in a media path, or null outside the
        /// supported canonical thumbnail namespace.
        public static int? WidthOf(string mediaPath) {
            // Paths containing ".." are rejected so a derivative cannot point outside the
            // thumbnail namespace.
            if (string.IsNullOrWhiteSpace(mediaPath) || mediaPath.Contains("..")) {
                return null;
            }
            var prefix = Slug + "/";
            if (!mediaPath.StartsWith(prefix, StringComparison.Ordinal)) {
                return null;
            }
            var separator = mediaPath.IndexOf('/', prefix.Length);
            // The width segment must parse and be one of the supported widths; "thumbs/100/..."
            // yields null.
            if (separator < 0
                || !int.TryParse(mediaPath.Substring(prefix.Length, separator - prefix.Length), out var width)
                || !IsWidth(width)) {
                return null;
            }
            return width;
        }

        private static string MediaPrefix => "media/";

        /// A path under `media/` that UrlFor is willing to rewrite: a lesson
        /// cover, or a `_cover.png` under `songs/` with something between the
        /// two.
        private static bool IsCoverSource(string pathUnderMedia)
            => IsLessonCover(pathUnderMedia) || (
                pathUnderMedia.StartsWith(SongsSlug + "/", StringComparison.Ordinal)
                && pathUnderMedia.EndsWith("_cover.png", StringComparison.Ordinal)
                && pathUnderMedia.Length > SongsSlug.Length + 1 + "_cover.png".Length
            );

        /// A lesson's cover art, `lessons/<slug>/_cover.png`, whose slug holds
        /// only lowercase letters, digits and dashes.
        public static bool IsLessonCover(string source) {
            var parts = source.Split('/');
            if (parts.Length != 3 || parts[0] != "lessons" || parts[2] != "_cover.png" || parts[1].Length == 0) {
                return false;
            }
            foreach (var c in parts[1]) {
                // Anything outside a–z, 0–9 and '-' fails, including uppercase letters.
                if (c is (< 'a' or > 'z') and (< '0' or > '9') and not '-') {
                    return false;
                }
            }
            return true;
        }

        private static bool IsWidth(int width)
            => width == StandardWidth || width == Width;
    }
}
