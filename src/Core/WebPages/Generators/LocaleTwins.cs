using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.WebPages.Authoring;
namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// One page, said in English and in Spanish.
    ///
    /// A page keeps its English id and its English address no matter who is
    /// reading. The Spanish reader gets a Spanish page at its own
    /// path, under <c>es/</c>.
    ///
    /// The twins of written pages are listed in <see cref="Declared"/>. The
    /// chord, key, scale and triad pages have computed twins: their Spanish
    /// parallel is a sibling generator's output, written from the same spelled
    /// data.
    /// </summary>
    public static class LocaleTwins
    {
        /// <summary>
        /// The locale folder of every Spanish page (<c>es/chords/that-fit.md</c>):
        /// plain ASCII, because it is a path.
        /// </summary>
        public const string Es = "es";

        public const string EsRoot = Es;

        public const string EsChordHub = "es/acordes-de-piano";

        public const string EsKeyHub = "es/tonalidades";

        public const string EsScaleHub = "es/escalas-de-piano";

        public const string EsTriadHub = "es/acordes-de-triada";

        /// <summary>
        /// How deep a Spanish address may go: <c>es/{hub}/{page}</c>, the same
        /// shape and depth as the English routes on the site.
        /// </summary>
        public const int MaxSpanishDepth = 3;

        /// <summary>
        /// Is this a Spanish page's id? A leading slash is ignored.
        /// </summary>
        public static bool IsSpanish(string id)
        {
            // Only a leading slash is dropped, so "es" alone and anything under "es/" count as
            // Spanish.
            var path = (id ?? "").TrimStart('/');

            return path == Es || path.StartsWith($"{Es}/", StringComparison.Ordinal);
        }

        /// <summary>
        /// The language of a page: Spanish under <c>es/</c>, English otherwise.
        /// </summary>
        public static string LanguageOf(string id) => IsSpanish(id) ? Es : "en";

        /// <summary>
        /// Is this the Spanish side of a declared twin?
        /// </summary>
        public static bool IsDeclaredSpanish(string id)
        {
            var path = (id ?? "").Trim('/');

            return Declared.Any(t => t.Spanish == path);
        }

        /// <summary>
        /// What is wrong with the table, said as sentences.
        ///
        /// <paramref name="isPublished"/> refuses a twin of a page that isn't on
        /// the site: an unpublished page has nothing to translate.
        /// </summary>
        public static List<string> Validate(IEnumerable<DeclaredTwin> twins, Func<string, bool> isPublished = null)
        {
            var problems = new List<string>();
            var english = new HashSet<string>(StringComparer.Ordinal);
            var spanish = new HashSet<string>(StringComparer.Ordinal);

            foreach (var twin in twins)
            {
                if (twin.English.Length == 0 || twin.Spanish.Length == 0)
                {
                    problems.Add($"{twin}: both ids are required");
                    continue;
                }

                if (twin.English == twin.Spanish)
                {
                    problems.Add($"{twin}: a page cannot be its own twin");
                }

                if (IsSpanish(twin.English))
                {
                    problems.Add($"{twin}: the English id {twin.English} is a Spanish path");
                }

                // The bare locale folder "es" passes IsSpanish but is refused: a twin must be a
                // page under it.
                if (!IsSpanish(twin.Spanish) || twin.Spanish == Es)
                {
                    problems.Add($"{twin}: the Spanish id must be a page under {Es}/");
                }

                // "es/a/b" splits into three parts; a fourth part is too deep.
                if (twin.Spanish.Split('/').Length > MaxSpanishDepth)
                {
                    problems.Add($"{twin}: {twin.Spanish} is deeper than the site routes ({Es}/{{a}}/{{b}})");
                }

                // These checks do not skip ahead, so one twin can gather several problems in a
                // single pass.
                if (!english.Add(twin.English))
                {
                    problems.Add($"{twin}: {twin.English} already has a Spanish twin");
                }

                if (!spanish.Add(twin.Spanish))
                {
                    problems.Add($"{twin}: {twin.Spanish} already has an English twin");
                }

                // A declared twin must not shadow a computed one, since SpanishFor looks at
                // Declared first and would hide the computed page.
                if (ComputedSpanishFor(twin.English) != null)
                {
                    problems.Add($"{twin}: {twin.English} already has the computed twin " +
                        ComputedSpanishFor(twin.English));
                }

                // Also catches ids under a computed hub that no key or chord matches.
                if (ComputedEnglishFor(twin.Spanish) != null || IsComputedFamily(twin.Spanish))
                {
                    problems.Add($"{twin}: {twin.Spanish} belongs to the generated Spanish family");
                }

                if (PageAudit.IsLegal(twin.English))
                {
                    problems.Add($"{twin}: {twin.English} is a legal document");
                }

                if (isPublished != null && !isPublished(twin.English))
                {
                    problems.Add($"{twin}: {twin.English} is not published, so it has nothing to translate");
                }
            }

            // Runs after the loop so an id found on both sides, even in different twins, is
            // reported once.
            foreach (var path in english.Where(spanish.Contains))
            {
                problems.Add($"{path} is both an English and a Spanish twin");
            }

            return problems;
        }

        /// <summary>
        /// The Spanish twin of an English id, or null when it has none: a
        /// declared twin first, then the computed parallel of a sibling
        /// generator's page.
        /// </summary>
        public static string SpanishFor(string id)
        {
            var path = (id ?? "").Trim('/');
            var twin = Declared.FirstOrDefault(t => t.English == path);

            // Declared twins win over computed ones.
            return twin == null ? ComputedSpanishFor(path) : twin.Spanish;
        }

        /// <summary>
        /// The English twin of a Spanish id, or null when it has none. The same
        /// pages, the other way.
        /// </summary>
        public static string EnglishFor(string id)
        {
            var path = (id ?? "").Trim('/');
            var twin = Declared.FirstOrDefault(t => t.Spanish == path);

            return twin == null ? ComputedEnglishFor(path) : twin.English;
        }

        static bool IsComputedFamily(string p)
            => p == EsChordHub || p == EsKeyHub || p == EsScaleHub || p == EsTriadHub
               || p.StartsWith($"{EsChordHub}/", StringComparison.Ordinal)
               || p.StartsWith($"{EsKeyHub}/", StringComparison.Ordinal)
               || p.StartsWith($"{EsScaleHub}/", StringComparison.Ordinal)
               || p.StartsWith($"{EsTriadHub}/", StringComparison.Ordinal);

        /// <summary>
        /// The Spanish hub of each family of computed key pages, and the English
        /// page id it comes from.
        /// </summary>
        static readonly (string EsHub, Func<KeySignature, string> English)[] KeyFamilies =
        {
            (EsScaleHub, ScalePageGenerator.PageId),
            (EsTriadHub, TriadPageGenerator.PageId),
        };

        /// <summary>
        /// The Spanish addresses of a key's scale and triad pages.
        /// </summary>
        public static string EsScaleId(KeySignature key) => $"{EsScaleHub}/{SpanishMusic.KeySlug(key)}";

        public static string EsTriadId(KeySignature key) => $"{EsTriadHub}/{SpanishMusic.KeySlug(key)}";

        static string ComputedSpanishFor(string id)
        {
            var p = (id ?? "").Trim('/');

            if (p == "sheet-music/piano-chords")
            {
                return EsChordHub;
            }

            if (p == "sheet-music/piano-scales")
            {
                return EsScaleHub;
            }

            if (p.StartsWith("sheet-music/piano-chords/", StringComparison.Ordinal))
            {
                // Builds every root and quality spelling and compares slugs, so only chords
                // ChordPageGenerator lists can have a twin.
                var slug = p.Substring("sheet-music/piano-chords".Length + 1);
                var chord = ChordPageGenerator.Roots
                    .SelectMany(root => ChordPageGenerator.Qualities.Select(q => new ChordSpelling(root, q,
                        ChordSpelling.ModeFor(q, SongKeyMode.Major), 0)))
                    .FirstOrDefault(c => c.Slug == slug);

                return chord == null ? null : $"{EsChordHub}/{SpanishMusic.ChordSlug(chord)}";
            }

            const string keyPrefix = "sheet-music/music-theory/key-of-";

            if (p.StartsWith(keyPrefix, StringComparison.Ordinal))
            {
                // Main keys only, unlike the scale and triad families below, which search AllKeys.
                var key = MusicPageFacts.Keys.FirstOrDefault(k => MusicPageFacts.KeySlug(k) == p.Substring(keyPrefix.Length));

                return key == null ? null : $"{EsKeyHub}/{SpanishMusic.KeySlug(key)}";
            }

            foreach (var family in KeyFamilies)
            {
                // Each family's English page id is worked out for every key until one equals the
                // path.
                var key = MusicPageFacts.AllKeys.FirstOrDefault(k => family.English(k) == p);

                if (key != null)
                {
                    return $"{family.EsHub}/{SpanishMusic.KeySlug(key)}";
                }
            }

            return null;
        }

        static string ComputedEnglishFor(string id)
        {
            var p = (id ?? "").Trim('/');

            if (p == EsChordHub)
            {
                return "sheet-music/piano-chords";
            }

            if (p == EsScaleHub)
            {
                return "sheet-music/piano-scales";
            }

            // The Spanish key hub maps to the English theory index, but Alternates below still
            // gives it no alternates.
            if (p == EsKeyHub)
            {
                return "sheet-music/music-theory";
            }

            if (p.StartsWith($"{EsChordHub}/", StringComparison.Ordinal))
            {
                var slug = p.Substring(EsChordHub.Length + 1);
                var chord = ChordPageGenerator.Roots
                    .SelectMany(root => ChordPageGenerator.Qualities.Select(q => new ChordSpelling(root, q,
                        ChordSpelling.ModeFor(q, SongKeyMode.Major), 0)))
                    .FirstOrDefault(c => SpanishMusic.ChordSlug(c) == slug);

                return chord == null ? null : ChordPageGenerator.PageId(chord);
            }

            if (p.StartsWith($"{EsKeyHub}/", StringComparison.Ordinal))
            {
                // No aliases here, in line with the key-of lookup in ComputedSpanishFor, so both
                // directions agree on the same keys.
                var key = SpanishMusic.ParseKeySlug(p.Substring(EsKeyHub.Length + 1));

                return key == null ? null : KeyPageGenerator.PageId(key);
            }

            foreach (var family in KeyFamilies)
            {
                if (p.StartsWith(family.EsHub + "/", StringComparison.Ordinal))
                {
                    // Aliases are included, in line with the AllKeys search in ComputedSpanishFor.
                    var key = SpanishMusic.ParseKeySlug(p.Substring(family.EsHub.Length + 1), true);

                    return key == null ? null : family.English(key);
                }
            }

            return null;
        }

        /// <summary>
        /// Every language version of one page, keyed by hreflang:
        /// <c>x-default</c> is the English page. Empty when the page has no twin.
        /// </summary>
        public static Dictionary<string, string> Alternates(string id)
        {
            var alternates = new Dictionary<string, string>();
            var path = (id ?? "").Trim('/');
            // For a Spanish id the id itself is the Spanish side and its English twin is looked
            // up; an English id works the other way round.
            var english = IsSpanish(path) ? EnglishFor(path) : path;
            var spanish = IsSpanish(path) ? path : SpanishFor(path);

            // A page with no twin gets no alternates; listing one language alone would serve no
            // purpose.
            if (english == null || spanish == null)
            {
                return alternates;
            }

            // The Spanish key hub gets no alternates.
            if (IsSpanish(path) && (path == EsKeyHub))
            {
                return alternates;
            }

            alternates["en"] = english;
            alternates["es"] = spanish;
            // x-default always points to the English page.
            alternates["x-default"] = english;

            return alternates;
        }

        /// <summary>
        /// The declared twins: an English page id and its Spanish page id.
        /// </summary>
        public static readonly IReadOnlyList<DeclaredTwin> Declared = new List<DeclaredTwin>
        {
            new DeclaredTwin("lessons/adult-beginner-piano/the-white-keys", "es/lecciones/las-teclas-blancas"),
            new DeclaredTwin("about/how-to-read-sheet-music/roman-numeral-analysis", "es/teoria/analisis-con-numeros-romanos"),
        };
    }
}
