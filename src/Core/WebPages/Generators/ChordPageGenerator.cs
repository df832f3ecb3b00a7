/*
 * Turns a fixed grid of twelve roots by ten chord qualities into 120 chord pages and one hub page
 * for the site's web page pipeline. Generate builds the chord list once, renders each chord
 * through Build, and appends the hub, which lays the same chords out as one markdown table per
 * quality linking back to each chord page. Build assembles every page from small text builders
 * plus live diagrams. It also calls HomeKeys, which compares pitch classes against every browsable
 * key's diatonic triads and sevenths; the result drives the intro line, the key table and the
 * related links. Keywords claims search queries through the shared context, so the order in which
 * pages are built decides which page wins a contested query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Piano chord pages, one per spelling: twelve roots across ten qualities, plus a hub
    /// that lists every chord as a chart per quality.
    ///
    /// Every page gets a live <c>chord</c> diagram for root position and each inversion,
    /// because a chord's whole point is that you play it.
    /// </summary>
    public class ChordPageGenerator : IWebPageGenerator
    {
        public string Name => "chord-dictionary";
        public bool RewritesItsPages => false;

        /// <summary>
        /// Page id of the hub and the prefix of every chord page id: PageId(chord) is this value, a
        /// slash, then the chord's slug. The hub's table links and each page's related links both
        /// rely on that shape.
        /// </summary>
        public const string Hub = "sheet-music/piano-chords";

        /// <summary>The twelve roots, in chord-chart order: chromatic from C.</summary>
        public static readonly List<Sounds.Notes.NoteProperName> Roots = new()
        {
            Sounds.Notes.NoteProperName.C, Sounds.Notes.NoteProperName.CSharp, Sounds.Notes.NoteProperName.D,
            Sounds.Notes.NoteProperName.EFlat, Sounds.Notes.NoteProperName.E, Sounds.Notes.NoteProperName.F,
            Sounds.Notes.NoteProperName.FSharp, Sounds.Notes.NoteProperName.G, Sounds.Notes.NoteProperName.AFlat,
            Sounds.Notes.NoteProperName.A, Sounds.Notes.NoteProperName.BFlat, Sounds.Notes.NoteProperName.B
        };

        /// <summary>
        /// The ten qualities, ordered the way a musician reaches for them: the triads,
        /// then the sevenths, then the suspended chords and the added ninth.
        /// </summary>
        public static readonly List<Sounds.Intervals.MusicInterval> Qualities = new()
        {
            Sounds.Intervals.MusicInterval.ThirdMajor   | Sounds.Intervals.MusicInterval.Fifth,
            Sounds.Intervals.MusicInterval.ThirdMinor   | Sounds.Intervals.MusicInterval.Fifth,
            Sounds.Intervals.MusicInterval.ThirdMinor   | Sounds.Intervals.MusicInterval.FifthDim,
            Sounds.Intervals.MusicInterval.ThirdMajor   | Sounds.Intervals.MusicInterval.SixthMinor,
            Sounds.Intervals.MusicInterval.ThirdMajor   | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor,
            Sounds.Intervals.MusicInterval.ThirdMajor   | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMajor,
            Sounds.Intervals.MusicInterval.ThirdMinor   | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor,
            Sounds.Intervals.MusicInterval.SecondMajor  | Sounds.Intervals.MusicInterval.Fifth,
            Sounds.Intervals.MusicInterval.Fourth       | Sounds.Intervals.MusicInterval.Fifth,
            Sounds.Intervals.MusicInterval.ThirdMajor   | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SecondMajor2
        };

        /// <summary>
        /// Indexed by an inversion's position in the list Inversions returns. That list holds at
        /// most two entries, so position 0 reads "First" and position 1 "Second". Used in diagram
        /// titles and captions.
        /// </summary>
        private static readonly string[] InversionNames = { "First", "Second", "Third" };
        /// <summary>
        /// Same indexing as InversionNames, in lower case, for section slugs and headings; the two
        /// arrays have to stay in step.
        /// </summary>
        private static readonly string[] InversionSlugs = { "first", "second", "third" };

        /// <summary>Borrowed to build the inversions.</summary>
        private class InvertedSpelling : ChordSpelling
        {
            /// <summary>
            /// Recomputes the mode from the parent's interval the same way Chords does. The
            /// inversion therefore shares root, interval and mode with its parent and differs only
            /// in the inversion number handed to the ChordSpelling constructor.
            /// </summary>
            public InvertedSpelling(ChordSpelling parent, ushort inversion)
                : base(parent.Root, parent.Interval,
                    ChordSpelling.ModeFor(parent.Interval, Songs.Scores.Signatures.SongKeyMode.Major), inversion)
            {
            }
        }

        /// <summary>Written once per quality rather than once per page, so all twelve share it.</summary>
        private static readonly Dictionary<Sounds.Intervals.MusicInterval, string> QualityBlurbs = new()
        {
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth]
                = "Bright and settled. The chord most songs start and end on.",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.Fifth]
                = "One note lower in the middle, and the whole mood changes.",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.FifthDim]
                = "A diminished chord stacks two minor thirds: its fifth is one semitone lower than a major triad's fifth. Unsettled on purpose. It exists to move somewhere else.",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.SixthMinor]
                = "An augmented chord stacks two major thirds: its fifth is one semitone higher than a major triad's fifth. Suspended in mid-air, no key really owns it, which is why it is used to get between two that do.",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor]
                = "The strongest pull in tonal music. It wants to resolve, and it wants to resolve now.",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMajor]
                = "Warm and unhurried. The sound of a ballad that is in no rush.",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor]
                = "Minor without the melancholy. Soul and jazz live here, and so do most film cues.",
            [Sounds.Intervals.MusicInterval.SecondMajor | Sounds.Intervals.MusicInterval.Fifth]
                = "Neither major nor minor: the third is replaced by the note below it.",
            [Sounds.Intervals.MusicInterval.Fourth | Sounds.Intervals.MusicInterval.Fifth]
                = "The third is replaced by the note above. Tension without darkness.",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SecondMajor2]
                = "A major chord with one extra color on top and nothing taken away."
        };

        /// <summary>
        /// The query each page stakes first: triads by name, the rest by symbol.
        /// </summary>
        private static readonly Dictionary<Sounds.Intervals.MusicInterval, string> PrimaryQueries = new()
        {
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth]                                    = "{name} chord",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.Fifth]                                    = "{name} chord",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.FifthDim]                                 = "{name} chord",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.SixthMinor]                               = "{name} chord",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor]  = "{sym} chord",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMajor]  = "{sym} chord",
            [Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SeventhMinor]  = "{sym} chord",
            [Sounds.Intervals.MusicInterval.SecondMajor | Sounds.Intervals.MusicInterval.Fifth]                                  = "{sym} chord",
            [Sounds.Intervals.MusicInterval.Fourth | Sounds.Intervals.MusicInterval.Fifth]                                       = "{sym} chord",
            [Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SecondMajor2] = "{sym} chord"
        };

        // ======================================================================
        // Chord set
        // ======================================================================

        public static string PageId(ChordSpelling chord) => $"{Hub}/{chord.Slug}";

        /// <summary>
        /// Root-major order: all ten qualities of C, then all ten of C♯, and so on, 120 spellings
        /// in total. The getter builds a fresh list of fresh ChordSpelling objects on every read.
        /// </summary>
        public static List<ChordSpelling> Chords => Roots
            .SelectMany(root => Qualities.Select(q =>
                new ChordSpelling(root, q, ChordSpelling.ModeFor(q, Songs.Scores.Signatures.SongKeyMode.Major))))
            .ToList();

        // ======================================================================
        // Generation
        // ======================================================================

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
        {
            // Read once, so the chord pages and the hub tables come from the same list in the same
            // order.
            var chords = Chords;

            // Pages are built in Chords order, and each Build call claims a primary keyword
            // through the context. For a query two pages could both want, the page built earlier
            // wins it.
            var pages = chords.Select(c => Build(context, c)).ToList();
            // The hub goes last, giving 121 pages; it claims no keyword of its own.
            pages.Add(BuildHub(context, chords));
            return pages;
        }

        /// <summary>
        /// Section order on every page: intro, the root-position how-to with a diagram, one section
        /// per inversion with a diagram, the semitone formula, the keys the chord belongs to, then
        /// practice.
        /// </summary>
        private GeneratedWebPage Build(WebPageGeneratorContext context, ChordSpelling chord)
        {
            // The key used to draw every diagram on the page and to name the scale page linked at
            // the end; its mode comes from the chord's interval, as in Chords.
            var key = new Songs.Scores.Signatures.KeySignature(
                chord.Root,
                ChordSpelling.ModeFor(chord.Interval, Songs.Scores.Signatures.SongKeyMode.Major));

            // Computed once and shared. homes feeds the intro line, the key table and the first
            // two related links, so all three agree on which key comes first.
            var inversions = Inversions(chord);
            var homes = HomeKeys(chord);

            var page = new GeneratedWebPage
            {
                Id = PageId(chord),
                Title = chord.Name + " Chord",
                Preview = KeyPageGenerator.Truncate(
                    $"{chord.Name} ({chord.Symbol}) is {chord.NoteListCommas}. Play it on the keyboard on this page, then learn both inversions and where the chord turns up.", 160),
                Keywords = Keywords(context, chord)
            };

            // Every slug on the page embeds chord.Slug with a different prefix or suffix, which
            // keeps section anchors distinct within the page.
            page.Sections.Add(new GeneratedSection
            {
                Slug = $"{chord.Slug}-chord",
                Heading = $"{chord.Name} Chord",
                Body = Intro(chord, homes)
            });

            // The root-position diagram uses the chord itself. The inversion sections below pass
            // the inverted spelling to the same Diagram call with the same key.
            page.Sections.Add(new GeneratedSection
            {
                Slug = $"how-to-play-{chord.Slug}-on-piano",
                Heading = KeyPageGenerator.Truncate($"How to play {chord.Symbol} on piano", 55),
                Body = HowToBody(chord),
                Diagram = MusicPageFacts.Diagram(chord, key,
                    chord.Name + " Chord (Root Position)",
                    $"{chord.Symbol} in root position: {chord.NoteListCommas}")
            });

            // i is 0 for the first inversion and 1 for the second. It indexes both name arrays and
            // is passed to InversionBody, which bases its bass-note wording and fingering on it.
            for (int i = 0; i < inversions.Count; i++)
            {
                var inversion = inversions[i];
                page.Sections.Add(new GeneratedSection
                {
                    Slug = $"{chord.Slug}-{InversionSlugs[i]}-inversion",
                    Heading = KeyPageGenerator.Truncate($"{chord.Symbol}, {InversionSlugs[i]} inversion", 55),
                    Body = InversionBody(chord, inversion, i),
                    Diagram = MusicPageFacts.Diagram(inversion, key,
                        $"{chord.Name} Chord ({InversionNames[i]} Inversion)",
                        $"{chord.Symbol} in {InversionNames[i].ToLowerInvariant()} inversion: {inversion.NoteListCommas}")
                });
            }

            page.Sections.Add(new GeneratedSection
            {
                Slug = $"how-{chord.Slug}-is-built",
                Heading = KeyPageGenerator.Truncate($"How the {chord.Symbol} chord is built", 55),
                Body = FormulaBody(chord)
            });

            // context.IsPublished is handed down as a predicate, so HomeKeysBody can decide per
            // key, through InBodyLinks.AnchorIfPublished, whether a key name becomes a link.
            page.Sections.Add(new GeneratedSection
            {
                Slug = $"where-{chord.Slug}-turns-up",
                Heading = KeyPageGenerator.Truncate($"Where {chord.Symbol} turns up", 55),
                Body = HomeKeysBody(chord, homes, context.IsPublished)
            });

            page.Sections.Add(new GeneratedSection
            {
                Slug = $"practising-{chord.Slug}",
                Heading = KeyPageGenerator.Truncate($"Practicing {chord.Symbol}", 55),
                Body = PracticeBody(chord)
            });

            // Related ids, in order: the hub, the pages of at most the first two home keys, then
            // the scale page for this chord's key. A chord with no home keys gets only the hub and
            // the scale page.
            var related = new[] { Hub }
                .Concat(homes.Take(2).Select(h => KeyPageGenerator.PageId(h.Key)))
                .Concat(new[] { $"sheet-music/music-theory/{MusicPageFacts.KeySlug(key)}-scale/piano" });
            // Whatever context.ExistingLinks returns for those ids is stored under the empty
            // relationship name, the same name the hub uses.
            page.Relationships[""] = context.ExistingLinks(related.ToArray());

            return page;
        }

        /// <summary>
        /// The hub is an intro section followed by one section per quality, in Qualities order.
        /// Each section holds that quality's blurb and a two-column markdown table of symbol links
        /// and note lists.
        /// </summary>
        private GeneratedWebPage BuildHub(WebPageGeneratorContext context, List<ChordSpelling> chords)
        {
            var page = new GeneratedWebPage
            {
                Id = Hub,
                Title = "Piano Chords",
                Preview = "Every piano chord, spelled out and playable: 12 roots across major, minor, diminished, augmented, 7th, maj7, m7, sus2, sus4 and add9.",
                Keywords = new List<string>
                {
                    "piano chords",
                    "piano chord chart",
                    "all piano chords",
                    "piano chords list",
                    "how to play piano chords",
                    "piano chords for beginners",
                    "diminished chord",
                    "augmented chord",
                    "augmented and diminished chords",
                    "augmented vs diminished"
                }
            };

            page.Sections.Add(new GeneratedSection
            {
                Slug = "piano-chords",
                Heading = "Piano Chords",
                Body =
                    "Every chord below is spelled out, drawn on a keyboard you can press, and graded as you play it. No download, no account: click the notes and the page tells you whether you found them.\n\n" +
                    "Chords are named by their root note and their quality. **C** is the root; **major**, **minor**, **7th** and the rest describe the distances stacked above it. Learn one quality across all twelve roots and you have learned a shape, not a fact.\n\n" +
                    "Each quality below is a chord chart of its own: one list, twelve roots, in order from C. If you are starting out, the next section names the five to play first."
            });

            foreach (var quality in Qualities)
            {
                // Where keeps the root-major order of Chords, so each table runs chromatically
                // from C. First below throws if no chord carries this quality, so the list passed
                // in must cover every entry in Qualities.
                var rows = chords.Where(c => c.Interval == quality).ToList();
                // The section slug and heading both come from the first row's quality name, so
                // every chord of one quality has to report the same QualityName.
                var qualityName = rows.First().QualityName;

                var sb = new StringBuilder();
                // A quality missing from QualityBlurbs still gets its table, just without the lead
                // paragraph.
                if (QualityBlurbs.TryGetValue(quality, out var blurb))
                    sb.Append(blurb).Append("\n\n");
                sb.Append("| Chord | Notes |\n|---|---|\n");
                foreach (var chord in rows)
                    sb.Append($"| [{chord.Symbol}](/{PageId(chord)}) | {chord.NoteList} |\n");

                // The quality name is lower-cased, its spaces become hyphens and "-chords" is
                // appended, so a name "Foo Bar" would give "foo-bar-chords".
                page.Sections.Add(new GeneratedSection
                {
                    Slug = $"{qualityName.ToLowerInvariant().Replace(" ", "-")}-chords",
                    Heading = KeyPageGenerator.Truncate($"{qualityName} chords", 55),
                    Body = sb.ToString().Trim()
                });
            }

            // Fixed related ids for the hub, passed through context.ExistingLinks like the chord
            // pages' links.
            page.Relationships[""] = context.ExistingLinks(
                "tools/chord-finder",
                "sheet-music/piano-scales",
                "sheet-music/music-theory");

            return page;
        }

        // ======================================================================
        // Inversions, and the keys a chord lives in
        // ======================================================================

        /// <summary>
        /// The first and second inversions; a four-note chord's third inversion is left out.
        /// </summary>
        private static List<ChordSpelling> Inversions(ChordSpelling chord)
        {
            var result = new List<ChordSpelling>();
            // Inversion numbers start at 1 and stop below the note count and at 2. A three-note
            // chord gets 1 and 2, a four-note chord also gets only 1 and 2, and a two-note
            // spelling would get just 1. A list position is therefore always the inversion number
            // minus one.
            for (ushort i = 1; i < chord.Notes.Count && i <= 2; i++)
                result.Add(new InvertedSpelling(chord, i));
            return result;
        }

        /// <summary>
        /// One place a chord lives: a key, plus the numeral the chord takes there. The numeral
        /// comes from the key's ChordFormula, with 7 appended for a seventh-chord match.
        /// </summary>
        private class KeyRole
        {
            public Songs.Scores.Signatures.KeySignature Key { get; }
            public string Numeral { get; }
            public KeyRole(Songs.Scores.Signatures.KeySignature key, string numeral) { Key = key; Numeral = numeral; }
        }

        /// <summary>
        /// The browsable keys whose diatonic triads or sevenths match this chord's
        /// pitch classes, with the numeral it takes there (V7 rather than V when the
        /// match is the seventh chord).
        /// </summary>
        private static List<KeyRole> HomeKeys(ChordSpelling chord)
        {
            // Results follow MusicPageFacts.Keys order and, within a key, scale-degree order;
            // homes.First() elsewhere means the earliest match in that order.
            var roles = new List<KeyRole>();
            foreach (var key in MusicPageFacts.Keys)
            {
                var triads = MusicPageFacts.DiatonicTriads(key);
                var sevenths = MusicPageFacts.DiatonicSevenths(key);
                // formula, triads and sevenths are all indexed by the same degree i, which needs
                // sevenths and formula to have at least as many entries as triads.
                var formula = key.Scale.ChordFormula;
                for (var i = 0; i < triads.Count; i++)
                {
                    // The triad is checked first and the seventh only on a miss. Matches requires
                    // equal note counts, so a chord only ever matches a diatonic spelling of its
                    // own size.
                    if (Matches(triads[i], chord))
                        roles.Add(new KeyRole(key, formula[i]));
                    else if (Matches(sevenths[i], chord))
                        roles.Add(new KeyRole(key, formula[i] + "7"));
                }
            }
            return roles;
        }

        /// <summary>
        /// Both note lists are mapped to pitch-class numbers and sorted before comparing, so note
        /// order does not matter and an inversion matches its root position. Repeated pitch classes
        /// count, because after the count check the sorted sequences are compared element by
        /// element.
        /// </summary>
        private static bool Matches(ChordSpelling a, ChordSpelling b) =>
            // Compare by pitch class rather than by the NoteProperName enum, which is
            // ordered by letter and will not say E = Fb.
            a.Notes.Count == b.Notes.Count &&
            a.Notes.Select(n => (int)Sounds.Notes.NoteProperNames.ToNoteName(n)).OrderBy(n => n)
                .SequenceEqual(b.Notes.Select(n => (int)Sounds.Notes.NoteProperNames.ToNoteName(n)).OrderBy(n => n));

        // ======================================================================
        // Keywords
        // ======================================================================

        /// <summary>
        /// One primary per page, never shared: candidates are taken in this order, the
        /// first one no other page owns is claimed, and up to six are kept.
        /// </summary>
        private static List<string> Keywords(WebPageGeneratorContext context, ChordSpelling chord)
        {
            // sym is the ASCII-only symbol in lower case. name swaps ♯ and ♭ for " sharp" and "
            // flat", so a name containing "F♯" yields "f sharp" in the queries.
            var sym = MusicPageFacts.Ascii(chord.Symbol).ToLowerInvariant();
            var name = chord.Name.ToLowerInvariant().Replace("♯", " sharp").Replace("♭", " flat");

            // Candidates in priority order, the first being the quality's template from
            // PrimaryQueries with {sym} and {name} filled in. For triad qualities that template
            // comes out equal to the second entry, and Distinct below drops the repeat.
            var queries = new List<string>
            {
                PrimaryQueries.TryGetValue(chord.Interval, out var q)
                    ? q.Replace("{sym}", sym).Replace("{name}", name)
                    : name + " chord",
                name + " chord",
                $"how to play {sym} on piano",
                $"{sym} chord notes",
                $"{sym} piano chord",
                $"{name} chord inversions"
            };

            var pageId = PageId(chord);
            var mine = new List<string>();
            // A candidate is kept when no page owns it yet or this page already does; candidates
            // owned by other pages are dropped from the list, not moved down it.
            foreach (var candidate in queries.Distinct())
            {
                var owner = context.PrimaryOwner(candidate);
                if (owner is null || owner == pageId)
                    mine.Add(candidate);
            }

            // When every candidate is taken, the fallback query is added without asking who owns
            // it, so there is always a first entry to claim.
            if (!mine.Any())
                mine.Add($"{sym} chord piano");

            // Only the first kept query is claimed as this page's primary. The rest are returned
            // as ordinary keywords and remain unclaimed for pages built later.
            context.ClaimPrimary(mine.First(), pageId);
            // At most six keywords, with the claimed primary first.
            return mine.Take(6).ToList();
        }

        // ======================================================================
        // Body
        // ======================================================================

        private static string Intro(ChordSpelling chord, List<KeyRole> homes)
        {
            // With home keys, the line names the first key and counts the rest. Three homes give
            // "and turns up in 2 other keys.", two give "1 other key.", and one home ends right
            // after the key name. Without homes, the augmented and add9 qualities get their own
            // wording, and every other quality falls to the last branch.
            string keyLine;
            if (homes.Any())
                keyLine = $"It is the {homes.First().Numeral} chord of {homes.First().Key.GetName(" ")}" +
                    (homes.Count > 1 ? $" and turns up in {homes.Count - 1} other key{(homes.Count > 2 ? "s" : "")}." : ".");
            else if (chord.Interval == (Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.SixthMinor))
                keyLine = "No key contains it; it is the chord a piece passes through on the way to another key.";
            else if (chord.Interval == (Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SecondMajor2))
                keyLine = $"No key contains it on its own; it goes wherever {Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0])} goes.";
            else
                keyLine = $"No key contains it on its own; it decorates {Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0])} and " +
                    $"{Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0]) + "m"} wherever they are at home.";

            // Notes.Count supplies the number in "Play those N notes together".
            return $"The **{chord.Name.ToLowerInvariant()} chord ({chord.Symbol})** is " +
                $"**{chord.NoteListCommas}**. Play those {chord.Notes.Count} notes together and you have it.\n\n" +
                keyLine + "\n\n" +
                "The keyboards below are live. Press the notes and the page grades what you played, so you can " +
                "check the shape without guessing, root position first, then both inversions, which is where chord " +
                "playing stops sounding like exercises and starts sounding like music.";
        }

        private static string HowToBody(ChordSpelling chord)
        {
            // The fingerings cover three notes or, for any other count, four. The left hand runs
            // the mirrored pattern with the little finger on Notes[0].
            var handFingers = chord.Notes.Count == 3 ? "1, 3 and 5" : "1, 2, 3 and 5";
            var leftFingers = chord.Notes.Count == 3 ? "5, 3 and 1" : "5, 3, 2 and 1";

            return
                $"Right hand: fingers {handFingers} on **{chord.NoteListCommas}**, thumb on the {Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0])}.\n\n" +
                $"Left hand: the same notes, fingers {leftFingers}, little finger on the {Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0])}.\n\n" +
                "Press all the notes at once rather than rolling them, and listen for whether they arrive together. A chord " +
                "that is nearly simultaneous is the single most common thing that makes playing sound robotic, and it is " +
                "fixable in a week.\n\n" +
                "Try it on the keyboard above. Any octave counts.";
        }

        private static string InversionBody(ChordSpelling chord, ChordSpelling inversion, int index)
        {
            // The inversion's Notes[0] is treated as the bass and its last note as the top. Both
            // feed the slash symbol and the span between the outer fingers.
            var bottom = inversion.Notes[0];
            var top = inversion.Notes[inversion.Notes.Count - 1];
            // Index 0 is the first inversion, with the third (a suspended chord's second or fourth)
            // in the bass; every later index is described as having the fifth in the bass.
            var bottomInterval = index != 0 ? "fifth"
                : chord.Interval == (Sounds.Intervals.MusicInterval.Fourth | Sounds.Intervals.MusicInterval.Fifth) ? "fourth"
                : chord.Interval == (Sounds.Intervals.MusicInterval.SecondMajor | Sounds.Intervals.MusicInterval.Fifth) ? "second"
                : "third";
            // A three-note first inversion uses 1, 2 and 5, and the second inversion 1, 3 and 5;
            // four-note chords get the same fingering for every inversion.
            var fingers = chord.Notes.Count == 3 ? (index == 0 ? "1, 2 and 5" : "1, 3 and 5") : "1, 2, 3 and 5";
            // The slash symbol is the chord's own symbol, a slash, then the bass note's name.
            var slash = chord.Symbol + "/" + Sounds.Notes.NoteProperNames.ToNoteString(bottom);

            return
                $"**{inversion.NoteListCommas}**: {chord.Symbol} with the {bottomInterval}, {Sounds.Notes.NoteProperNames.ToNoteString(bottom)}, at the bottom. " +
                $"A chord chart writes it {slash}. The outside fingers span {WithArticle(SpanName(bottom, top))}, {Sounds.Notes.NoteProperNames.ToNoteString(bottom)} up to {Sounds.Notes.NoteProperNames.ToNoteString(top)}, " +
                $"so the right hand takes it with fingers {fingers}.\n\n" +
                $"Use it when the chord before or after shares notes with it: the hand moves one or two keys instead of jumping, and the bass line steps " +
                $"rather than leaps. Play {slash} on the keyboard above, then {chord.Symbol} in root position, and listen to which way each one leans.";
        }

        private static string FormulaBody(ChordSpelling chord)
        {
            // Count in semitones from the root, so the reader can build any other chord of this quality by moving the shape rather than relearning it.
            var sb = new StringBuilder();
            // Every row of the table is measured from Notes[0], which Build supplies as the
            // root-position chord.
            sb.Append($"Count in semitones from the root, **{Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[0])}**:\n\n");
            sb.Append("| Note | Semitones above the root | Interval |\n|---|---|---|\n");
            foreach (var n in chord.Notes)
            {
                // The double modulo keeps the result in 0..11 even when the note's pitch-class
                // number is below the root's. A root at 7 and a note at 2 give (2 - 7) % 12 = -5,
                // then +12 and % 12 give 7, named "perfect 5th". A ninth lands on 2, which
                // IntervalName labels "major 2nd (or 9th)".
                var above = (((int)Sounds.Notes.NoteProperNames.ToNoteName(n) - (int)Sounds.Notes.NoteProperNames.ToNoteName(chord.Notes[0])) % 12 + 12) % 12;
                sb.Append($"| {Sounds.Notes.NoteProperNames.ToNoteString(n)} | {above} | {IntervalName(above)} |\n");
            }
            sb.Append("\nThat pattern is the chord. Move the whole shape up two semitones and you have the same chord on a different root, " +
                "which is why learning one quality well is worth more than memorizing twelve chords separately.\n\n" +
                "A semitone is the distance to the very next key, whether black or white. Count them on the keyboard above if the " +
                "numbers do not mean much yet; they will after a few chords.");
            return sb.ToString().Trim();
        }

        /// <summary>
        /// The interval a chord's outside fingers span, named from the letter distance
        /// and its quality: seconds, thirds, sixths and sevenths are major or minor,
        /// unisons, fourths and fifths are perfect. Falls back to the semitone name
        /// when the letters give no name.
        /// </summary>
        internal static string SpanName(Sounds.Notes.NoteProperName bottom, Sounds.Notes.NoteProperName top)
        {
            // Letter distance upward, in 0..6 and wrapping past B: from E up to C it is 5, a
            // sixth.
            var letterGap = ((int)Sounds.Notes.NoteProperNames.ToNoteLetter(top)
                - (int)Sounds.Notes.NoteProperNames.ToNoteLetter(bottom) + 7) % 7;
            // Semitone distance upward, in 0..11: from E up to C it is 8.
            var semitones = (((int)Sounds.Notes.NoteProperNames.ToNoteName(top)
                - (int)Sounds.Notes.NoteProperNames.ToNoteName(bottom)) % 12 + 12) % 12;
            // Measured from the unaltered letter pair, so C-E is major third and F-Cb is a DIMINISHED fifth even though F to Cb is six semitones.
            var delta = ((semitones - NaturalSemitones[letterGap]) % 12 + 18) % 12 - 6;
            // Letter gaps 0, 3 and 4 are the unison, fourth and fifth, which take perfect,
            // diminished or augmented rather than major or minor.
            bool perfect = letterGap is 0 or 3 or 4;
            var quality = perfect
                ? delta switch { -1 => "diminished", 0 => "perfect", 1 => "augmented", _ => null }
                : delta switch { -2 => "diminished", -1 => "minor", 0 => "major", 1 => "augmented", _ => null };
            // Same-letter spans, and deltas that neither table names, fall back to the
            // semitone-based name from IntervalName.
            if (letterGap == 0 || quality is null)
                return IntervalName(semitones == 0 ? 12 : semitones);
            // The ordinal is the letter gap plus one: gap 1 gives "2nd", gap 2 gives "3rd", and
            // gaps 3 to 6 give "4th" to "7th".
            return $"{quality} {letterGap + 1}{(letterGap == 2 ? "rd" : letterGap == 1 ? "nd" : "th")}";
        }

        // Semitones from C to each letter: C 0, D 2, E 4, F 5, G 7, A 9, B 11.
        private static readonly int[] NaturalSemitones = { 0, 2, 4, 5, 7, 9, 11 };

        /// <summary>
        /// Picks "an" when the first character is a vowel, so "augmented 4th" becomes "an augmented
        /// 4th" and "major 3rd" becomes "a major 3rd". The noun must be non-empty, because its
        /// first character is read.
        /// </summary>
        internal static string WithArticle(string noun) =>
            (("aeiou".IndexOf(char.ToLowerInvariant(noun[0])) >= 0) ? "an " : "a ") + noun;

        /// <summary>
        /// Names semitone counts in 0..11; 0 through 10 have their own names, and every other
        /// value, including 11, returns "major 7th".
        /// </summary>
        private static string IntervalName(int semitones) => semitones switch
        {
            0 => "root",
            1 => "minor 2nd",
            2 => "major 2nd (or 9th)",
            3 => "minor 3rd",
            4 => "major 3rd",
            5 => "perfect 4th",
            6 => "diminished 5th",
            7 => "perfect 5th",
            8 => "augmented 5th",
            9 => "major 6th",
            10 => "minor 7th",
            _ => "major 7th"
        };

        /// <summary>
        /// Names the keys a chord belongs to and its role in each, or hands over to
        /// <see cref="OutsideKeysBody"/> when no key contains it.
        /// </summary>
        private static string HomeKeysBody(ChordSpelling chord, List<KeyRole> homes, Func<string, bool> isPublished)
        {
            // A chord no key contains gets the explanatory body from OutsideKeysBody instead of a
            // table.
            if (!homes.Any())
                return OutsideKeysBody(chord);

            var sb = new StringBuilder();
            // The count in this sentence covers every home key, while the table below lists at
            // most eight.
            sb.Append($"**{chord.Symbol}** is a chord of {homes.Count} key" + (homes.Count == 1 ? "" : "s") +
                ". Knowing which is how you work out what to play next.\n\n");

            sb.Append("| Key | Role |\n|---|---|\n");
            // Each key name goes through InBodyLinks.AnchorIfPublished with the predicate from
            // Build, pointing at that key's page id.
            foreach (var h in homes.Take(8))
                sb.Append($"| {InBodyLinks.AnchorIfPublished(isPublished, h.Key.GetName(" "), KeyPageGenerator.PageId(h.Key))} | {h.Numeral} |\n");

            // The "if a piece is in" example uses the first home key, the same key the intro
            // names.
            sb.Append($"\nIf a piece is in {homes.First().Key.GetName(" ")} and this chord appears, it is doing the job of the {homes.First().Numeral}. " +
                "The other keys give you the same chord with a different meaning, and that is the whole reason a song can pivot from one key to another on a single chord.");
            return sb.ToString().Trim();
        }

        /// <summary>
        /// The body for a chord no key contains: sus2 and sus4 as suspensions of the major
        /// and minor triads on the same root, the augmented triad as the major triad with
        /// a raised fifth, add9 as the major triad with a ninth on top, and anything else
        /// as a passing chord.
        /// </summary>
        private static string OutsideKeysBody(ChordSpelling chord)
        {
            // Local helper: up to four key names, separated by commas; an empty role list yields
            // an empty string.
            string Keys(List<KeyRole> roles) =>
                string.Join(", ", roles.Take(4).Select(r => r.Key.GetName(" ")));

            var bottom = chord.Notes[0];
            // A major and a minor triad on the chord's first note, built with the Major and Minor
            // modes. These are the reference chords for every branch below, and their home keys
            // come from HomeKeys.
            var wrongFifth = new ChordSpelling(
                bottom, Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth, Songs.Scores.Signatures.SongKeyMode.Major);
            var wrongFifthm = new ChordSpelling(
                bottom, Sounds.Intervals.MusicInterval.ThirdMinor | Sounds.Intervals.MusicInterval.Fifth, Songs.Scores.Signatures.SongKeyMode.Minor);
            // Only triad roles are kept: any numeral containing a 7 is dropped.
            var keysC = HomeKeys(wrongFifth).Where(h => !h.Numeral.Any(c => c is '7')).ToList();
            var keysCm = HomeKeys(wrongFifthm).Where(h => !h.Numeral.Any(c => c is '7')).ToList();
            // Taken from the second note of the major reference triad; the sus branch measures its
            // semitone step against this same note.
            var fifth = Sounds.Notes.NoteProperNames.ToNoteString(wrongFifth.Notes[1]);

            if (chord.Interval == (Sounds.Intervals.MusicInterval.Fourth | Sounds.Intervals.MusicInterval.Fifth)
                || chord.Interval == (Sounds.Intervals.MusicInterval.SecondMajor | Sounds.Intervals.MusicInterval.Fifth))
            {
                // major is true for sus4 and false for sus2. It switches the wording between "a
                // step above … falls" and "a step below … rises".
                var major = chord.Interval == (Sounds.Intervals.MusicInterval.Fourth | Sounds.Intervals.MusicInterval.Fifth);
                var gap = Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[1]);
                var third = Sounds.Notes.NoteProperNames.ToNoteString(wrongFifthm.Notes[1]);
                // Distance from the chord's second note up to the major triad's second note, in
                // 0..11. The next line folds it to the shorter direction, so 10 becomes 2 and 11
                // becomes 1.
                var semitones = Math.Abs(((int)Sounds.Notes.NoteProperNames.ToNoteName(wrongFifth.Notes[1])
                    - (int)Sounds.Notes.NoteProperNames.ToNoteName(chord.Notes[1]) + 12) % 12);
                if (semitones > 6) semitones = 12 - semitones;
                // Whether the suspended note is a black key; this only changes the wording.
                var black = MusicPageFacts.IsBlackKey(chord.Notes[1]);
                return
                    $"**{chord.Symbol}** is not in any key by itself. Take the third out of {wrongFifth.Symbol} or {wrongFifthm.Symbol} and put " +
                    $"{gap} where it was: {gap} is {(black ? "a black key" : "a white key")}, {(major ? "a step above" : "a step below")} the {fifth} " +
                    $"of {wrongFifth.Symbol}, and the chord hangs there until {gap} {(major ? "falls" : "rises")} to {fifth} (for {wrongFifth.Symbol}) or " +
                    $"to {third} (for {wrongFifthm.Symbol}). That step of {semitones} semitone{(semitones == 1 ? "" : "s")} " +
                    $"is the whole event.\n\n" +
                    $"So it turns up wherever {wrongFifth.Symbol} does ({Keys(keysC)}) and wherever {wrongFifthm.Symbol} does ({Keys(keysCm)}), in " +
                    $"front of the plain chord for a beat or a bar, and in songs that never resolve it at all because the open sound is the point. " +
                    $"Play {chord.Symbol} on the keyboard above, hold it, then move {gap} to {fifth}. Now you have heard a suspension.";
            }

            // Augmented: Notes[1] and Notes[2] are read as the third and the raised fifth, in that
            // order.
            if (chord.Interval == (Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.SixthMinor))
            {
                var third = Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[1]);
                var raisedFifth = Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[2]);
                return
                    $"**{chord.Symbol}** belongs to no major or minor key. It is {wrongFifth.Symbol} with the fifth pushed up a semitone to {raisedFifth}, " +
                    $"and its three notes are each a major third apart, which makes it symmetrical: the same three keys, started on {third} or on " +
                    $"{raisedFifth}, are {third}aug and {raisedFifth}aug. Nobody can hear which note is the root, and composers use exactly that to " +
                    $"slide from one key to another.\n\n" +
                    $"You will meet it where {wrongFifth.Symbol} would be ({Keys(keysC)}), for one beat, on the way to the chord a semitone or a " +
                    $"fourth away. Play {wrongFifth.Symbol}, then {chord.Symbol}, then {wrongFifth.Symbol} again on the keyboard above and hear the " +
                    $"fifth strain upward and settle.";
            }

            // add9: the last note is read as the ninth, and the major reference triad supplies the
            // rest of the text.
            if (chord.Interval == (Sounds.Intervals.MusicInterval.ThirdMajor | Sounds.Intervals.MusicInterval.Fifth | Sounds.Intervals.MusicInterval.SecondMajor2))
            {
                var ninth = Sounds.Notes.NoteProperNames.ToNoteString(chord.Notes[chord.Notes.Count - 1]);
                var homeKeys = Keys(keysC);
                return
                    $"**{chord.Symbol}** is {wrongFifth.NoteListCommas} with {ninth} on top. {ninth} is the ninth: the second note of the " +
                    $"{Sounds.Notes.NoteProperNames.ToNoteString(bottom)} major scale, an octave up, fourteen semitones above the root. Nothing is taken " +
                    $"away, so the chord goes wherever {wrongFifth.Symbol} goes ({homeKeys}) and does the same job there, with one more note in it.\n\n" +
                    $"Take the {fifth} out and it becomes {Sounds.Notes.NoteProperNames.ToNoteString(bottom)}sus2, " +
                    $"{Sounds.Notes.NoteProperNames.ToNoteString(bottom)}, {ninth}, " +
                    $"{Sounds.Notes.NoteProperNames.ToNoteString(wrongFifth.Notes[2])}: a different chord, because sus2 has no third and add9 keeps it. " +
                    $"The rub is between {ninth} and the {Sounds.Notes.NoteProperNames.ToNoteString(bottom)} an octave below it, and between " +
                    $"{ninth} and {fifth} a whole step away. Play " +
                    $"{wrongFifth.Symbol} on the keyboard above, then reach the {ninth} with the little finger while the other three hold on, and that " +
                    $"rub is what you hear.";
            }

            // Any other chord without a home key gets this generic passing-chord paragraph.
            return $"**{chord.Symbol}** does not belong to any one major or minor key. You will meet it as a " +
                $"passing chord between two chords that are in the key. Play it on the keyboard above, then resolve it " +
                $"a semitone in either direction and hear how much it wants to go.";
        }

        /// <summary>
        /// The five steps are identical for every chord; only the root-position note list changes.
        /// </summary>
        private static string PracticeBody(ChordSpelling chord) =>
            "Five minutes, in this order:\n\n" +
            $"1. **Right hand, root position.** {chord.NoteListCommas}, played together, four times.\n" +
            $"2. **Both inversions**, in order, going up and then back down. Say which one you are on.\n" +
            $"3. **Left hand alone**, the same three steps. It is always the weaker hand and always the one people skip.\n" +
            $"4. **Hands together**, left hand playing just the root while the right hand plays the chord.\n" +
            $"5. **Find it in a piece.** A chord you have only met in isolation does not stay learned.\n\n" +
            $"Do not chase speed here. A chord you can place accurately without looking is worth more than four you can nearly place quickly.";
    }
}
