/*
 * Builds a single hub page for piano scales: an intro section, one chart section per key mode
 * (major first, then minor), a practice section, and a set of related links. Generate assembles
 * the page and calls Chart once per mode, which turns that mode's keys from MusicPageFacts.Keys
 * into a markdown table. Every link in the page is conditional, since cells and related links are
 * only linked when the context reports the target page exists or is published. The result is
 * always a one-element list.
 */
namespace Veldetro.Core.WebPages.Generators {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Veldetro.Core.Songs.Scores.Signatures;
    using Veldetro.Core.Sounds.Notes;

    /// <summary>The hub for every scale.</summary>
    public class ScaleHubGenerator : IWebPageGenerator {
        public const string Hub = "sheet-music/piano-scales";

        public string Name => "scale-hub";

        public bool RewritesItsPages => false;

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context) {
            var page = new GeneratedWebPage {
                Id = Hub,
                Title = "Piano Scales",
                Preview = "Every piano scale in one chart: the notes, the key signature and the number of sharps or flats for all twelve major and twelve minor keys.",
                Keywords = new List<string> { "piano scales", "piano scales chart", "all piano scales", "major scales list", "minor scales list", "piano scales for beginners" },
            };
            page.Sections.Add(new GeneratedSection {
                Slug = "piano-scales",
                Heading = "Piano Scales",
                Body =
                "Twenty-four scales cover every key you will meet: twelve major and twelve minor. "
                + "Each one is listed below with its notes and its key signature, and each links to a page where you can play it with the notes graded as you go."
                + "\n\n"
                + "A scale is not a warm-up. It is the alphabet a piece is written in, learn the scale a piece is in and half the reading is already done, because your hand already knows which black keys are involved."
                + "\n\n"
                + "Start with **C major** (no sharps, no flats), then **G major** and **F major** (one each). "
                + "Add one accidental at a time and the whole set arrives in a couple of months rather than a couple of years.",
            });

            // The array order fixes the section order on the page: major chart before minor chart.
            foreach (var mode in new[] { SongKeyMode.Major, SongKeyMode.Minor }) {
                var keys = MusicPageFacts.Keys
                                         .Where(k => k.Mode == mode)
                                         .ToList();
                // For Major this gives slug "major-scales" and heading "Major scales", because the
                // enum member name is used directly.
                page.Sections.Add(new GeneratedSection {
                    Slug = $"{mode.ToString().ToLowerInvariant()}-scales",
                    Heading = $"{mode} scales",
                    Body = Chart(context, keys, mode),
                });
            }

            page.Sections.Add(new GeneratedSection {
                Slug = "how-to-practise-scales",
                Heading = "How to practice scales",
                Body =
                    "1. **Hands separately, slowly.** Right hand up and down twice, then left hand. Slow enough that you never have to correct a note."
                    + "\n2. **Watch the thumb.** Every scale's difficulty is the thumb passing under, and every scale's evenness problem is the thumb arriving late. Practice the crossing on its own."
                    + "\n3. **Hands together, one octave.** Only once each hand is comfortable alone."
                    + "\n4. **Two octaves, then four.** Speed is the reward for accuracy, not the route to it."
                    + "\n5. **Play the chords of the key** (see the key pages linked below) so the scale means something musically rather than mechanically.\n"
                    + "\nFifteen minutes a day beats an hour on Sunday. The point is that your hand learns the shape while you are not thinking about it, and that only happens with repetition spread over days.",
            });

            // Four candidate related pages, two hubs and two theory articles, built as full ids
            // before being checked against the context.
            var links = new List<string> { "sheet-music/piano-chords", "sheet-music/music-theory" };
            links.AddRange(new[] { "the-major-scale", "the-minor-scale" }
                .Select(s => $"sheet-music/music-theory/{s}"));
            // The empty key holds the page-level related links; only what context.ExistingLinks
            // returns for the four ids is stored.
            page.Relationships[""] = context.ExistingLinks(links.ToArray());
            return new List<GeneratedWebPage> { page };
        }

        /// <summary>One chart per mode, ordered by how many accidentals the scale needs.</summary>
        /// <remarks>
        /// Ordered this way rather than alphabetically because the useful reading is
        /// sequential: C has none, G and F have one, and so on. A learner asking how far
        /// to go sees the answer as a single column.
        /// </remarks>
        static string Chart(WebPageGeneratorContext context, List<KeySignature> keys, SongKeyMode mode) {
            var sb = new StringBuilder();
            // The intro sentence differs by mode; any mode other than Major gets the minor
            // wording.
            sb.Append(mode == SongKeyMode.Major
                ? "The twelve major scales, ordered by how many accidentals they carry. Each one is one accidental away from its neighbors, which is the order to learn them in.\n\n"
                : "The twelve natural minor scales. Each shares its key signature with a major scale, the *relative* major, so learning one gets you both.\n\n");
            // Header and separator rows must precede the data rows for the markdown table to
            // render.
            sb.Append("| Scale | Notes | Key signature | Also known as |\n|---|---|---|---|\n");

            // Sorted by accidental count, then by note name using ordinal comparison, so G major
            // and F major (one accidental each) come out F before G.
            foreach (var key in keys.OrderBy(k => k.GetAccidentals().Count).ThenBy(k => k.NoteName.ToString(), StringComparer.Ordinal)) {
                var slug = MusicPageFacts.KeySlug(key);
                // The scale link target is built from the key slug with a "-scale/piano" suffix
                // and is linked only if the context reports that page exists.
                var scalePage = $"sheet-music/music-theory/{slug}-scale/piano";
                var name = key.GetName(" ") + " Scale";
                var scaleCell = context.PageExists(scalePage) ? $"[{name}](/{scalePage})" : name;

                var notes = string.Join(" ", key.Scale.Notes.Select(n => NoteProperNames.ToNoteString(n)));
                var acc = key.GetAccidentals();
                // The sharp-or-flat word comes from the sign of the first accidental's value, and
                // the plural "s" is dropped only for a count of one, giving a cell like "2 sharps
                // (…)" with the notes listed; a key with no accidentals shows "none".
                var sharpsCell = acc.Any()
                    ? $"{acc.Count} {(NoteProperNames.ToAccidentalValue(acc.First()) > 0 ? "sharp" : "flat")}{(acc.Count == 1 ? "" : "s")} ({string.Join(" ", acc.Select(a => NoteProperNames.ToNoteString(a)))})"
                    : "none";

                var relative = MusicPageFacts.Relative(key);
                var keyPage = KeyPageGenerator.PageId(key);
                // The key page link is added only when that page exists; the relative key is named
                // in both branches.
                var aka = context.PageExists(keyPage) ? $"[Key of {key.GetName(" ")}](/{keyPage}), relative to {relative.GetName(" ")}" : $"relative to {relative.GetName(" ")}";
                var twin = MusicPageFacts.EnharmonicTwin(key);
                // An empty id stands in when there is no twin; the null check on the next line
                // stops it from being looked up.
                var twinPage = twin == null ? "" : ScalePageGenerator.PageId(twin);
                // The twin is linked only when published, a different check from the PageExists
                // calls used for the other cells.
                if (twin != null && context.IsPublished(twinPage)) {
                    aka += $"; also spelled [{twin.GetName(" ")} Scale](/{twinPage})";
                }

                sb.Append($"| {scaleCell} | {notes} | {sharpsCell} | {aka} |\n");
            }

            // Trim drops the newline after the last row so the section body ends on the table
            // itself.
            return sb.ToString().Trim();
        }
    }
}
