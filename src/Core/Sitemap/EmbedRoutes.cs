namespace Veldetro.Core.Sitemap;

using System;
using System.Linq;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Tools;
using Veldetro.Core.WebPages.Generators;
using WebUtility = System.Net.WebUtility;

/// <summary>The "go and play this" layer on top of the theory library. Every scale and chord page
/// already has a live keyboard, so each one gets a page of its own made of just that keyboard.
///
/// <para>The library's rule is the same here: a fact lives once. Whether a chord has a playable
/// strip comes from <see cref="ChordPageGenerator.Qualities"/>, which is the canonical pages'
/// spelling too. If the two ever disagreed, a snippet would link a page that does not exist.</para></summary>
public static class EmbedRoutes {
    // Public because entry points outside this library must recognise an embed path too.
    public const string Prefix = "embed";
    /// <summary>
    /// The path segment after the prefix that picks scale or chord. CanonicalFor and TitleFor
    /// switch on these exact lowercase values.
    /// </summary>
    public const string ScaleKind = "scale";
    public const string ChordKind = "chord";
    /// <summary>
    /// These are the snippet defaults in pixels. The width only caps max-width, because the frame
    /// itself is always 100% wide.
    /// </summary>
    public const int SnippetWidth = 720;
    public const int SnippetHeight = 340;

    /// <summary>
    /// EmbedFor strips these prefixes and CanonicalFor adds them back, so the two mappings must
    /// keep the same spelling.
    /// </summary>
    private const string ScaleParent = "sheet-music/music-theory/";
    private const string ChordParent = "sheet-music/piano-chords/";
    private const string PartSuffix = "/piano";

    /// <summary>A JSON document rather than XML. WordPress's embed discovery and Substack's both
    /// resolve this shape.</summary>
    public const string OEmbedPath = "oembed";
    /// <summary>The media type an oEmbed response is served as.</summary>
    public const string OEmbedType = "application/json+oembed";

    /// <summary>The embed path for a scale. <paramref name="keySlug"/> is the key part of the
    /// canonical page's slug; the canonical page adds <c>-scale/piano</c> to it.</summary>
    public static string ScalePath(string keySlug) {
        // For example, "abc" gives "embed/scale/abc", and its canonical page is
        // "sheet-music/music-theory/abc-scale/piano".
        return Prefix + "/" + ScaleKind + "/" + keySlug;
    }

    public static string ChordPath(string chordSlug) {
        return Prefix + "/" + ChordKind + "/" + chordSlug;
    }

    /// <summary>
    /// A bare "embed" counts as an embed. The check includes the "/" so that a path like "embedded"
    /// does not.
    /// </summary>
    public static bool IsEmbed(string path) {
        string normalized = Normalize(path);
        return normalized == Prefix || normalized.StartsWith(Prefix + "/", StringComparison.Ordinal);
    }

    /// <summary>The canonical page an embed path reads from, or null when the path is not an embed.</summary>
    public static string CanonicalFor(string path) {
        // The path must be exactly prefix/kind/slug after Normalize. The slug is not looked up
        // here, so an unknown slug still maps to a parent path.
        string[] parts = Normalize(path).Split('/');
        if (parts.Length != 3 || parts[0] != Prefix || parts[2].Length == 0) {
            return null;
        }
        string parent;
        switch (parts[1]) {
            case ScaleKind: {
                parent = ScaleParent + parts[2] + "-scale/piano";
                break;
            }
            case ChordKind: {
                parent = ChordParent + parts[2];
                break;
            }
            default: {
                parent = null;
                break;
            }
        }
        return parent;
    }

    /// <summary>The embed path for a canonical page, or null when there is no keyboard to embed.</summary>
    public static string EmbedFor(string pagePath) {
        string normalized = Normalize(pagePath);
        if (normalized.StartsWith(ScaleParent, StringComparison.Ordinal)) {
            string slug = normalized.Substring(ScaleParent.Length);
            // The "/piano" suffix is optional, so both the key page and its piano part map to the
            // same embed.
            if (slug.EndsWith(PartSuffix, StringComparison.Ordinal)) {
                slug = slug.Substring(0, slug.Length - PartSuffix.Length);
            }
            // Nested paths under the parent are refused, so only a single slug segment can become
            // an embed.
            if (slug.Length == 0 || slug.IndexOf('/') >= 0) {
                return null;
            }
            KeySignature key = ScaleSlugs.ParseScaleSlug(slug);
            // The embed slug is rebuilt from the parsed key rather than copied from the raw text.
            return key == null ? null : ScalePath(MusicPageFacts.KeySlug(key));
        }
        if (normalized.StartsWith(ChordParent, StringComparison.Ordinal)) {
            string slug = normalized.Substring(ChordParent.Length);
            if (slug.Length == 0 || slug.IndexOf('/') >= 0) {
                return null;
            }
            // The parent page's own spelling. A parseable slug with no spelling would otherwise
            // embed a snippet that links back to a page that 404s.
            return DictionaryChord(slug) == null ? null : ChordPath(slug);
        }
        return null;
    }

    /// <summary>The snippet's title, which doubles as its <c>title</c> attribute and its link text.
    /// Null exactly when the path is not an embed.</summary>
    public static string TitleFor(string embedPath) {
        string[] parts = Normalize(embedPath).Split('/');
        if (parts.Length != 3 || parts[0] != Prefix || parts[2].Length == 0) {
            return null;
        }

        if (parts[1] == ScaleKind) {
            // The parser expects the canonical "-scale" slug form, so the suffix stripped from the
            // embed path is added back here.
            KeySignature key = ScaleSlugs.ParseScaleSlug(parts[2] + "-scale");
            return key == null ? null : key.GetName(" ") + " Scale";
        }

        if (parts[1] == ChordKind) {
            ChordSpelling spelling = DictionaryChord(parts[2]);
            return spelling == null ? null : spelling.Name + " Chord";
        }

        return null;
    }

    /// <summary>The snippet a site pastes. Titled so a screen reader announces what it is, and the
    /// links inside it are <c>nofollow</c> so embedding the keyboard endorses nothing it links to.
    ///
    /// <para>The frame is full width up to <paramref name="width"/> pixels and a fixed
    /// <paramref name="height"/> tall.</para></summary>
    public static string EmbedHtml(string origin, string embedPath, string title, string pagePath, int width = SnippetWidth, int height = SnippetHeight) {
        // origin must not end in "/", or every URL gets a double slash. The title and paths go in
        // as given, with no encoding.
        return "<iframe src=\"" + origin + "/" + embedPath + "\" "
            + "title=\"" + title + " — playable piano keyboard by Chordzy\" "
            + $"width=\"100%\" height=\"{height}\" style=\"border:0;max-width:{width}px\" loading=\"lazy\"></iframe>\n"
            + "<p><a href=\"" + origin + "/" + pagePath + "\" rel=\"nofollow\">" + title + "</a> keyboard by "
            + "<a href=\"" + origin + "/\" rel=\"nofollow\">Chordzy</a></p>";
    }

    /// <summary>The canonical URL of an embed page's oEmbed document.</summary>
    public static string OEmbedUrl(string origin, string pagePath) {
        // The whole page URL is escaped as one query value. Its "/" and ":" become %2F and %3A so
        // they do not break the outer query.
        return origin + "/" + OEmbedPath + "?url=" + Uri.EscapeDataString(origin + "/" + pagePath) + "&format=json";
    }

    /// <summary>The chord with <paramref name="slug"/>, on the same gate as its canonical page.</summary>
    private static ChordSpelling DictionaryChord(string slug) {
        // The first spelling that matches wins. A slug whose interval is not in Qualities yields
        // null, just as it has no canonical page.
        return ChordIdentifier.Spellings.FirstOrDefault(s =>
            s.Slug == slug && ChordPageGenerator.Qualities.Contains(s.Interval));
    }

    private static string Normalize(string path) {
        // Null becomes empty, and matching is case-insensitive. For example, "
        // /Embed/Scale/X/?a=1" normalizes to "embed/scale/x".
        string value = (path ?? "").Trim().TrimStart('/').ToLowerInvariant();
        int cut = value.IndexOfAny(new[] { '?', '#' });
        if (cut >= 0) {
            value = value.Substring(0, cut);
        }
        return value.TrimEnd('/');
    }

    /// <summary>The <c>&lt;link&gt;</c> through which a host page discovers an embed's oEmbed
    /// document. The URL and the title are HTML-encoded.</summary>
    public static string OEmbedLinkTag(string oEmbedUrl, string title) {
        return "<link rel=\"alternate\" type=\"" + OEmbedType + "\" href=\"" + WebUtility.HtmlEncode(oEmbedUrl)
            + "\" title=\"" + WebUtility.HtmlEncode(title) + "\"/>";
    }
}
