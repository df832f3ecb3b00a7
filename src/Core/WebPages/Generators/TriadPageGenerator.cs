/*
 * Builds one piano page per key in MusicPageFacts.AllKeys, each about the seven triads
 * MusicPageFacts.DiatonicTriads returns for that key. Build works out the key's name, spoken form,
 * symbol, slug, triads and the scale's chord formula once. It then passes them to static body
 * writers, each returning the text of one section. The triad list and the numeral list are indexed
 * in parallel, so entry i of each must describe the same degree, and both need at least seven
 * entries. The stored page with the same id supplies the play slug, relationships and keywords,
 * and Keywords calls the context's primary-query methods.
 */
namespace Veldetro.Core.WebPages.Generators
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Veldetro.Core.Sounds.Notes;
    using Veldetro.Core.Songs.Scores.Signatures;

    // ======================================================================
    // One page per key, about the seven triads built on that key's own scale.
    //
    // The chord boxes use the same ChordSpelling objects the other theory
    // pages build, so the shapes cannot drift from anything else on the site.
    // ======================================================================
    public class TriadPageGenerator : IWebPageGenerator
    {
        public const string Parent = "sheet-music/music-theory";
        /// <summary>
        /// Used twice: as the id passed to IsPublished, and as the link path after a leading slash.
        /// </summary>
        public const string RomanNumeralsPage = "about/how-to-read-sheet-music/roman-numeral-analysis";
        public string Name => "triad-pages";
        public bool RewritesItsPages => true;

        /// <summary>
        /// For a key slug s the id is "sheet-music/music-theory/s-triad-chords/piano". The
        /// stored-page lookup, the keyword ownership checks and the claim all compare against this
        /// exact string.
        /// </summary>
        public static string PageId(KeySignature key) => Parent + "/" + MusicPageFacts.KeySlug(key) + "-triad-chords/piano";

        /// <summary>
        /// Pages are built in the order AllKeys yields the keys. Each Build passes one query to the
        /// shared context's ClaimPrimary through Keywords.
        /// </summary>
        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
            => MusicPageFacts.AllKeys.Select(k => Build(context, k)).ToList();

        private GeneratedWebPage Build(WebPageGeneratorContext context, KeySignature key)
        {
            var name = key.GetName(" ");
            var whole = MusicPageFacts.Spoken(key);
            var sym = ScalePageGenerator.Symbol(key);
            var slug = MusicPageFacts.KeySlug(key);
            var triads = MusicPageFacts.DiatonicTriads(key);
            var numerals = key.Scale.ChordFormula;
            // Looks up the page stored under the same id, so its play slug, relationships and
            // keywords carry over into the rewritten page.
            var existing = new ScalePageGenerator.ExistingPage(context, PageId(key));
            // Joins the first six symbols with commas and puts the seventh after "and", so T1 to
            // T7 read "T1, T2, T3, T4, T5, T6 and T7". This needs at least seven triads, and any
            // beyond the seventh are left out.
            var chordList = string.Join(", ", triads.Take(6).Select(t => t.Symbol)) + " and " + triads[6].Symbol;
            var page = new GeneratedWebPage
            {
                Id = PageId(key),
                // "triad-chords", not "triads": "A Minor Triads" matched both the
                // key ("A Minor") and the root ("A"), and the first match wins.
                Title = name + " Triad Chords (Piano)",
                Preview = KeyPageGenerator.Truncate($"The seven {whole} triads are {chordList}. Each one spelled out on a piano keyboard you can play, plus the progressions they make.", 160),
                Keywords = Keywords(context, key, existing),
                Relationships = existing.Relationships,
            };
            // Sections are added in reading order: untitled intro, explanation, chord table, one
            // section per triad, progressions, practice. The intro reuses the stored page's play
            // slug when it has one; otherwise a slug is built from the key slug.
            page.Sections.Add(new GeneratedSection
            {
                Slug = existing.PlaySlug ?? "play-piano_" + slug + "-triad-chords",
                Heading = "",
                Body = Intro(key, whole, sym, triads, chordList),
            });
            page.Sections.Add(new GeneratedSection
            {
                Slug = "what-is-a-triad-in-" + slug,
                Heading = "What a triad is in " + whole,
                Body = WhatIsBody(key, sym, triads, numerals),
            });
            page.Sections.Add(new GeneratedSection
            {
                Slug = slug + "-chord-list",
                Heading = name + " chord list",
                Body = ChordListBody(context, key, sym, triads, numerals),
            });
            // Each triad gets its own section with a keyboard diagram. numerals[i] is read for
            // every i, so the chord formula needs at least as many entries as there are triads.
            for (var i = 0; i < triads.Count; i++)
            {
                var t = triads[i];
                page.Sections.Add(new GeneratedSection
                {
                    Slug = numerals[i].ToLowerInvariant().Replace("°", "-dim") + "-chord-" + t.Slug,
                    Heading = KeyPageGenerator.Truncate(numerals[i] + " chord: " + t.Name, 55),
                    Body = ChordBody(key, sym, triads, numerals, i),
                    Diagram = MusicPageFacts.Diagram(t, key, t.Name + " Triad Chord"),
                });
            }
            page.Sections.Add(new GeneratedSection
            {
                Slug = slug + "-chord-progressions",
                Heading = name + " chord progressions",
                Body = ProgressionsBody(key, sym, triads, numerals),
            });
            page.Sections.Add(new GeneratedSection
            {
                Slug = "practising-" + slug + "-triads",
                Heading = "Practicing " + whole + " triads",
                Body = PracticeBody(context, key, sym, triads, numerals),
            });
            return page;
        }

        // ------------------------------------------------------------------
        // Keywords. Only the queries no other page owns are kept; if none is
        // free, a fallback query is claimed instead.
        // ------------------------------------------------------------------
        private static List<string> Keywords(WebPageGeneratorContext context, KeySignature key, ScalePageGenerator.ExistingPage existing)
        {
            var query = MusicPageFacts.Query(key);
            var primary = new List<string>
            {
                $"{query} triads",
                $"{query} triad chords",
                $"triads in {query}",
                $"{query} triad chords piano",
            };
            // A candidate is kept when nobody owns it yet or when this page already owns it, so a
            // rewritten page keeps the queries it held.
            var free = new List<string>();
            var id = PageId(key);
            foreach (var q in primary)
            {
                var owner = context.PrimaryOwner(q);
                if (owner == null || owner == id)
                {
                    free.Add(q);
                }
            }
            // When all four candidates are owned elsewhere, the fallback is added without checking
            // its owner, so the list is never empty when First is called.
            if (!free.Any())
            {
                free.Add(query + " triads on the piano");
            }
            // Only the first free query is passed to ClaimPrimary, and this happens before
            // KeepTheoryKeywords runs. The claimed query therefore always comes from the four
            // candidates or the fallback, never from anything that call adds.
            context.ClaimPrimary(free.First(), id);
            KeywordAssigner.KeepTheoryKeywords(free, existing.Keywords, query, false);
            // Returns at most eight keywords, taken from the front of the list as
            // KeepTheoryKeywords leaves it.
            return free.Take(8).ToList();
        }

        /// <summary>
        /// Counts majors and minors by comparing QualityName with the exact strings "Major" and
        /// "Minor", and spells the counts with Count. The diminished count is written as "one"
        /// rather than counted. Example: three majors and three minors give "three major chords,
        /// three minor and one diminished".
        /// </summary>
        private static string Intro(KeySignature key, string spoken, string sym, List<ChordSpelling> triads, string chordList)
        {
            var majors = triads.Count(t => t.QualityName == "Major");
            var minors = triads.Count(t => t.QualityName == "Minor");
            return $"The {spoken} triads are {chordList}: {Count(majors)} major chords, {Count(minors)} minor and one diminished, one on each note of the {sym} scale. Together they are every chord a song in {sym} can use without borrowing." +
                "\n\nEach chord has its own section below with a keyboard that grades what you press, so the shapes can be learned here rather than guessed at. Click the sheet music to play the whole set in Chordzy.";
        }

        /// <summary>
        /// Walks the first five scale notes to show the skip-one rule, then gives the tonic and
        /// second-degree triads as its results, so it needs at least five scale notes and two
        /// triads. First throws InvalidOperationException when no triad has QualityName
        /// "Diminished", so every key passed in must yield one.
        /// </summary>
        private static string WhatIsBody(KeySignature key, string sym, List<ChordSpelling> triads, List<string> numerals)
        {
            var notes = key.Scale.Notes;
            var tonic = triads[0];
            var supertonic = triads[1];
            return
                $"A triad is three notes of the scale, every other one. Start on {NoteProperNames.ToNoteString(notes[0])}, skip {NoteProperNames.ToNoteString(notes[1])}, take {NoteProperNames.ToNoteString(notes[2])}, skip {NoteProperNames.ToNoteString(notes[3])}, take {NoteProperNames.ToNoteString(notes[4])}: " +
                $"{tonic.NoteListCommas}, the {numerals[0]} chord. Start on {NoteProperNames.ToNoteString(notes[1])} instead and the same rule gives {supertonic.NoteListCommas}, the {numerals[1]} chord.\n\n" +
                $"The rule never changes, and the quality of the chord falls out of the scale. Where the first gap is two whole steps the chord is major; where it is a step and a half it is minor; the one place both gaps are small, on {NoteProperNames.ToNoteString(triads.First(t => t.QualityName == "Diminished").Root)}, it is diminished. Nobody chose those qualities. They are what the {sym} scale contains.";
        }

        /// <summary>
        /// Table rows follow the triad order, each paired with the numeral at the same index.
        /// </summary>
        private static string ChordListBody(WebPageGeneratorContext context, KeySignature key, string sym, List<ChordSpelling> triads, List<string> numerals)
        {
            var sb = new StringBuilder();
            sb.Append($"Every triad in {sym}, by roman numeral. Capitals are major, lowercase is minor and the small circle is diminished");
            // Adds the link only when the roman numeral page is published; otherwise the sentence
            // simply closes. Both branches end with a blank line so the table starts as its own
            // block.
            sb.Append(context.IsPublished(RomanNumeralsPage)
                ? " (there is a longer explanation in [roman numeral analysis](/" + RomanNumeralsPage + ")).\n\n"
                : ".\n\n");
            sb.Append("| Numeral | Chord | Notes | Quality |\n|---|---|---|---|\n");
            for (var i = 0; i < triads.Count; i++)
            {
                var t = triads[i];
                sb.Append($"| {numerals[i]} | {t.Symbol} | {t.NoteList} | {t.QualityName} |\n");
            }
            // Black keys are gathered in order of first appearance, walking each triad's notes in
            // turn. Duplicates are dropped by their spelled name, so a note shared by several
            // chords is listed once. An empty list selects the all-white sentence.
            var black = new List<string>();
            foreach (var t in triads)
            {
                foreach (var n in t.Notes)
                {
                    if (!MusicPageFacts.IsBlackKey(n))
                    {
                        continue;
                    }
                    var spelt = NoteProperNames.ToNoteString(n);
                    if (!black.Contains(spelt))
                    {
                        black.Add(spelt);
                    }
                }
            }
            sb.Append(black.Count == 0
                ? "\nEvery note in every one of these chords is a white key. Learn the shapes here and you can move them to any key later; only the black keys change."
                : $"\nThe black keys in this set are {JoinAnd(black)}. A chord that contains one sits a little further into the keyboard, so let the hand move forward for it rather than reaching with the finger.");
            return sb.ToString().Trim();
        }

        private static string ChordBody(KeySignature key, string sym, List<ChordSpelling> triads, List<string> numerals, int degree)
        {
            // degree is a zero-based index into both triads and numerals.
            var chord = triads[degree];
            var tonic = triads[0];
            var major = key.Mode == SongKeyMode.Major;
            // The two role lists differ only in the last name: leading tone in major, subtonic in
            // minor.
            var roles = major
                ? new[] { "tonic", "supertonic", "mediant", "subdominant", "dominant", "submediant", "leading tone" }
                : new[] { "tonic", "supertonic", "mediant", "subdominant", "dominant", "submediant", "subtonic" };
            var black = chord.Notes.Where(MusicPageFacts.IsBlackKey).Select(n => NoteProperNames.ToNoteString(n)).ToList();
            // Chooses the sentence by black-key count: none, all three, or one or two joined by
            // JoinAnd with a matching verb. Two black keys X and Y read "X and Y are black, the
            // rest white."
            var colour = black.Count == 0 ? "All three are white keys."
                : black.Count == 3 ? "All three are black keys."
                : $"{JoinAnd(black)} {(black.Count == 1 ? "is" : "are")} black, the rest white.";
            // Holds the chord's notes that also occur in the tonic triad, in the chord's own
            // order; for degree 0 that is all three. Only the major mediant, subdominant and major
            // submediant texts use it.
            var shared = chord.Notes.Where(n => tonic.Notes.Contains(n)).Select(n => NoteProperNames.ToNoteString(n)).ToList();
            string why;
            // Major and minor share text only for degrees 0 and 3. The default case covers degree
            // 6 and any higher index.
            switch (degree)
            {
                case 0:
                    why = $"This is home. Phrases in {sym} start here more often than anywhere else and end here almost always. Right hand fingers 1, 3 and 5 on {chord.NoteListCommas}; left hand 5, 3 and 1 on the same notes an octave down.";
                    break;
                case 1:
                    // The major text refers to triads[4] and the tonic. The minor text reads this
                    // chord's second and third notes and names triads[3] as the chord that also
                    // holds them.
                    why = major
                        ? $"The chord before the dominant. {chord.Symbol} to {triads[4].Symbol} to {tonic.Symbol} is the oldest move in jazz and most of the moves in pop, and it works because {chord.Symbol} shares no notes with {tonic.Symbol} and so sounds like leaving."
                        : $"Diminished, so it never rests. In a minor key it is used on the way to {triads[4].Symbol}, and its top two notes, {NoteProperNames.ToNoteString(chord.Notes[1])} and {NoteProperNames.ToNoteString(chord.Notes[2])}, are already in {triads[3].Symbol}, which is why the two chords swap so easily.";
                    break;
                case 2:
                    why = major
                        ? $"The quiet one. It shares {JoinAnd(shared)} with {tonic.Symbol} and two notes with {triads[4].Symbol}, so it can stand in for either without changing the harmony much. Songs use it to make a repeated line feel like it moved."
                        : $"The relative major, {Lower(chord.Name)}, is inside the minor key as its {numerals[2]} chord. A minor song that suddenly feels sunnier for two bars has usually gone here.";
                    break;
                case 3:
                    why = $"The subdominant lifts away from {tonic.Symbol} without any urgency. It shares {JoinAnd(shared)} with the tonic, so the hand only has to move two fingers, and the {tonic.Symbol} to {chord.Symbol} to {tonic.Symbol} swing is the sound of a hymn's amen.";
                    break;
                case 4:
                    // The major text reads the seventh and first notes straight from
                    // key.Scale.Notes, so the scale must have at least seven notes. The minor text
                    // names the chord's middle note and its root.
                    why = major
                        ? $"The dominant. It contains {NoteProperNames.ToNoteString(key.Scale.Notes[6])}, the leading tone, which sits a half step under {NoteProperNames.ToNoteString(key.Scale.Notes[0])} and pulls hard toward it. Play {chord.Symbol} and stop; your ear will play {tonic.Symbol} for you."
                        : $"In natural minor the v chord is minor, and its pull toward {tonic.Symbol} is mild. When composers want the pull they raise {NoteProperNames.ToNoteString(chord.Notes[1])} a half step and make it {NoteProperNames.ToNoteString(chord.Root)} major, which is the harmonic minor's V. Both are worth knowing; this page shows the one the scale gives you.";
                    break;
                case 5:
                    why = major
                        ? $"The relative minor's home, {Lower(chord.Name)}, sitting inside {sym}. It shares {JoinAnd(shared)} with {tonic.Symbol}, so the same melody over {chord.Symbol} instead of {tonic.Symbol} sounds sadder without a note of it changing."
                        : $"A major chord in a minor key, a half step above the dominant. {chord.Symbol} after {triads[4].Symbol} is the deceptive cadence: the ear expects {tonic.Symbol} and gets this instead.";
                    break;
                default:
                    why = major
                        ? $"Diminished, and so never at rest. {chord.Symbol} is {triads[4].Symbol} with the root taken away, which is why it resolves to {tonic.Symbol} the same way. You will meet it more often in passing than as a chord a song sits on."
                        : $"A major chord a whole step below home. {chord.Symbol} to {tonic.Symbol} is the cadence of folk music and of most rock in a minor key, softer than a leading tone and older.";
                    break;
            }
            // Every chord section has the same frame: spelling, numeral and role, then the colour
            // sentence, the degree text and a closing instruction.
            return $"{chord.Symbol} is {chord.NoteListCommas}: the {numerals[degree]} chord of {sym}, built on the {roles[degree]}. {colour}\n\n{why}\n\nPress the three notes on the keyboard above, together, in any octave.";
        }

        private static string ProgressionsBody(KeySignature key, string sym, List<ChordSpelling> triads, List<string> numerals)
        {
            // Both local functions take zero-based degree arrays: the first joins numerals with en
            // dashes, the second joins chord symbols with spaces. With numerals I, ii, iii, IV, V,
            // vi, vii°, the array {0, 4, 5, 3} gives "I–V–vi–IV".
            string hsr(int[] degrees) => string.Join("–", degrees.Select(d => numerals[d]));
            string hsp(int[] degrees) => string.Join(" ", degrees.Select(d => triads[d].Symbol));
            var major = key.Mode == SongKeyMode.Major;
            // Degrees are zero-based, so 4 is the fifth-degree chord and 6 the seventh. Each mode
            // has exactly four patterns, matching the "These four" in the lead sentence below.
            var patterns = major
                ? new[]
                {
                    (new[] { 0, 4, 5, 3 }, "the four chords under more pop songs than anyone has counted"),
                    (new[] { 0, 3, 4, 0 }, "home, away, tension, home"),
                    (new[] { 5, 3, 0, 4 }, "the same four chords starting on the minor one"),
                    (new[] { 1, 4, 0 }, "the jazz turnaround"),
                }
                : new[]
                {
                    (new[] { 0, 5, 2, 6 }, "the minor-key pop progression"),
                    (new[] { 0, 3, 4, 0 }, "home, away, tension, home"),
                    (new[] { 0, 6, 5, 4 }, "a descending line, folk to metal"),
                    (new[] { 0, 2, 6 }, "two steps out and one back"),
                };
            var sb = new StringBuilder();
            sb.Append($"Chords earn their keep in sequence. These four use nothing outside {sym}.\n\n");
            sb.Append("| Progression | In this key | What it is |\n|---|---|---|\n");
            foreach (var (degrees, what) in patterns)
            {
                sb.Append($"| {hsr(degrees)} | {hsp(degrees)} | {what} |\n");
            }
            sb.Append("\nPlay each one round four times, left hand on the roots, right hand on the triads, before you change anything. Then keep the right hand where it is and use inversions so it stops jumping. That one change is the difference between chord practice and playing.");
            return sb.ToString().Trim();
        }

        private static string PracticeBody(WebPageGeneratorContext context, KeySignature key, string sym, List<ChordSpelling> triads, List<string> numerals)
        {
            // Links start with a space so they follow the closing sentence directly. The key page
            // is checked only inside the scale-page branch, so without a published scale page
            // neither link appears, even if the key page is published.
            var links = "";
            if (context.IsPublished(ScalePageGenerator.PageId(key)))
            {
                links += $" The notes these chords are made of are on the [{sym} scale](/{ScalePageGenerator.PageId(key)}) page";
                links += context.IsPublished(KeyPageGenerator.PageId(key))
                    ? $", and the seventh chords are in [the key of {sym}](/{KeyPageGenerator.PageId(key)})."
                    : ".";
            }
            // Steps 1 and 3 between them name triads 0, 3, 4, 5, 1, 2 and 6, so each of the seven
            // indexes appears once before step 4 lists them all in order.
            return "Fifteen minutes, in this order.\n\n" +
                $"1. {triads[0].Symbol}, {triads[3].Symbol} and {triads[4].Symbol}, right hand, as block chords. Say the numeral out loud as you play each one.\n" +
                $"2. The same three in the left hand. Slower than feels necessary.\n" +
                $"3. Add {triads[5].Symbol} and {triads[1].Symbol}. Now you have five of the seven and the two you are missing are {triads[2].Symbol} and {triads[6].Symbol}, which songs use least.\n" +
                $"4. All seven up the scale and back down, {string.Join(" ", triads.Select(t => t.Symbol))}, one chord per beat.\n" +
                "5. Break each chord into an arpeggio, bottom to top, and the exercise turns into an accompaniment.\n\n" +
                "Then click the sheet music above to play the " + sym + " triads in Chordzy and have every chord checked as you press it." + links;
        }

        // ------------------------------------------------------------------
        private static string Lower(string chordName)
        {
            // Replaces only quality words preceded by a space, so the root note at the start of
            // the name keeps its case; "X Minor" becomes "X minor".
            return chordName.Replace(" Major", " major").Replace(" Minor", " minor").Replace(" Diminished", " diminished");
        }

        private static string JoinAnd(List<string> items)
        {
            // An empty list gives "", one item gives that item, and three items a, b, c give "a, b
            // and c", with no comma before "and".
            return items.Count <= 1
                ? string.Join("", items)
                : string.Join(", ", items.Take(items.Count - 1)) + " and " + items[items.Count - 1];
        }

        private static string Count(int n)
        {
            // Spells one to seven as words. Any other value, including zero, falls back to digits
            // through ToString.
            switch (n)
            {
                case 1: return "one";
                case 2: return "two";
                case 3: return "three";
                case 4: return "four";
                case 5: return "five";
                case 6: return "six";
                case 7: return "seven";
                default: return n.ToString();
            }
        }
    }
}
