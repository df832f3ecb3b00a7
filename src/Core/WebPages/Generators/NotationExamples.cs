/*
 * Builds the ordered list of entries for a page of notation examples once, and offers lookups over
 * it. BuildAll adds each entry in one of two ways. Draw pairs a slug and caption with a callback
 * that configures a NotationExampleScore builder. Text pairs a slug with the reason no figure is
 * drawn. Visual and TextOnly filter that one shared list by IsVisual, BySlug picks a single entry,
 * and FindHowToSpotStem searches a directory for a matching markdown companion. The one-letter
 * helpers at the end forward to NotationExampleScore so the entry list stays compact.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using MarkStub = Veldetro.Core.Songs.Seeds.Stubs.MarkStub;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// The entries of the notation-examples page. Each one either describes a short score for the
    /// engraver to draw, with its caption, or says why the notation has no figure.
    /// </summary>
    public static class NotationExamples
    {
        /// <summary>
        /// File name of the structured form of the page.
        /// </summary>
        public const string PreviewJsonFn = "_preview.json";

        /// <summary>
        /// The notations with a figure.
        /// </summary>
        public static IEnumerable<NotationExample> Visual => All.Where(e => e.IsVisual);

        /// <summary>
        /// Notations the page names but the engraver does not draw, kept together with the reason.
        /// </summary>
        public static IEnumerable<NotationExample> TextOnly => All.Where(e => !e.IsVisual);

        /// <summary>
        /// Searches All in insertion order, so if two entries ever shared a slug the earlier one
        /// would be returned. An unknown slug throws ArgumentException instead of returning null,
        /// so a caller probing for an optional slug must catch it or search All itself.
        /// </summary>
        public static NotationExample BySlug(string slug) => All.FirstOrDefault(e => e.Slug == slug)
            ?? throw new System.ArgumentException($"No notation example for {slug}");

        /// <summary>
        /// Finds the companion walkthrough of an example, a file named
        /// "&lt;chapter&gt;-how-to-spot-&lt;slug&gt;.md" in <paramref name="pageDir"/>, and returns its
        /// name without the extension. Files starting with an underscore are skipped. Returns null when
        /// the directory is missing or no such file exists.
        /// </summary>
        public static string FindHowToSpotStem(string pageDir, string slug)
        {
            // The suffix starts with a dash. For slug "tie", a file named "03-how-to-spot-tie.md"
            // matches and yields "03-how-to-spot-tie". A file named just "how-to-spot-tie.md" does
            // not match, because nothing comes before the dash.
            var suffix = $"-how-to-spot-{slug}.md";

            // A missing directory gives the same null as a directory with no match; without this
            // check Directory.GetFiles would throw DirectoryNotFoundException.
            if (!Directory.Exists(pageDir))
            {
                return null;
            }

            // The first matching file in the order GetFiles yields wins. That method does not
            // promise sorted order, so with several matches the stem returned is not fixed.
            foreach (var fn in Directory.GetFiles(pageDir, "*.md"))
            {
                var baseName = Path.GetFileName(fn);

                // An underscore-prefixed markdown file is passed over even when its name ends with
                // the suffix.
                if (baseName.StartsWith("_", System.StringComparison.Ordinal))
                {
                    continue;
                }

                // Ordinal comparison is exact and case-sensitive, so "-How-To-Spot-tie.md" would
                // not count for slug "tie".
                if (baseName.EndsWith(suffix, System.StringComparison.Ordinal))
                {
                    // Only ".md" is stripped; the chapter prefix stays part of the returned stem.
                    return Path.GetFileNameWithoutExtension(baseName);
                }
            }

            return null;
        }

        /// <summary>
        /// Built once, so every read hands back the same instances.
        /// </summary>
        public static IReadOnlyList<NotationExample> All { get; } = BuildAll();

        /// <summary>
        /// Entries are appended in the order the page lists them, and that order is what All,
        /// Visual, TextOnly and BySlug see. The configure callbacks are only handed to the
        /// NotationExample constructor here; this method calls none of them.
        /// </summary>
        private static List<NotationExample> BuildAll()
        {
            var all = new List<NotationExample>();

            // Octaves are relative to NotationExampleScore.Mid: bass is one below, high one above,
            // and sounding8va two above. If Mid were 4 they would be 3, 5 and 6. The casts are
            // needed because ushort arithmetic yields int.
            var mid = NotationExampleScore.Mid;
            var bass = (ushort)(mid - 1);
            var high = (ushort)(mid + 1);
            var sounding8va = (ushort)(high + 1);

            // Lengths are in ticks with a quarter worth 128, so e, q, h and w are eighth, quarter,
            // half and whole, and four quarters make 512. Only the triplet entry changes
            // resolution.
            const long q = 128;
            const long h = 256;
            const long w = 512;
            const long e = 64;

            // No octave argument means a null octave is forwarded, leaving the note's placement to
            // NotationExampleScore.
            all.Add(Draw("staff",
                "A treble staff of five lines. Four quarter notes sit on lines and in spaces: E, F, G and A.",
                b => b.Treble(Q(NoteProperName.E), Q(NoteProperName.F), Q(NoteProperName.G), Q(NoteProperName.A))));

            // Each staff gets two quarters, 256 ticks. The bass notes pass the bass octave, one
            // below Mid, and the treble C passes high.
            all.Add(Draw("grand-staff",
                "A grand staff: treble clef on top, bass clef below, joined by a brace. Middle C sits between them.",
                b => b.Grand(
                    treble: new[] { Q(NoteProperName.G), Q(NoteProperName.C, high) },
                    bass: new[] { Q(NoteProperName.C, bass), Q(NoteProperName.G, bass) })));

            all.Add(Draw("treble-clef",
                "A treble clef wrapping the second line from the bottom, the G above middle C, with a G quarter note on that line.",
                b => b.Treble(Q(NoteProperName.G))));

            all.Add(Draw("bass-clef",
                "A bass clef with two dots straddling the F line, and an F quarter note on that line.",
                b => b.Bass(Q(NoteProperName.F, bass))));

            // mid + 2 is written inline here and has the same value as sounding8va.
            all.Add(Draw("ledger-lines",
                "Two notes above the treble staff, A and C, each sitting on its own short ledger line.",
                b => b.Treble(Q(NoteProperName.A, high), Q(NoteProperName.C, (ushort)(mid + 2)))));

            all.Add(Draw("middle-c",
                "Middle C on a ledger line just below the treble staff, the hinge between the two staves of piano music.",
                b => b.Treble(Q(NoteProperName.C))));

            // Eight quarters are 1024 ticks. At 512 per measure the bar line falls after the
            // fourth note, F, so the G after it is the downbeat.
            all.Add(Draw("bar-line",
                "Two measures of quarter notes divided by a bar line. The note after the bar line is the downbeat.",
                b => b.Treble(
                    Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.F),
                    Q(NoteProperName.G), Q(NoteProperName.A), Q(NoteProperName.B), Q(NoteProperName.C, high))));

            all.Add(Draw("measure",
                "Two measures of 4/4, four quarter notes in each, with a bar line between them.",
                b => b.Treble(
                    Q(NoteProperName.C), Q(NoteProperName.E), Q(NoteProperName.G), Q(NoteProperName.C, high),
                    Q(NoteProperName.B), Q(NoteProperName.A), Q(NoteProperName.G), Q(NoteProperName.F))));

            // One W of 512 ticks fills a whole four-quarter measure by itself.
            all.Add(Draw("whole-note",
                "A whole note: a hollow oval with no stem, filling a measure of 4/4.",
                b => b.Treble(W(NoteProperName.C, high))));

            all.Add(Draw("half-note",
                "Two half notes: hollow heads with stems, each lasting two beats.",
                b => b.Treble(H(NoteProperName.G), H(NoteProperName.E))));

            all.Add(Draw("quarter-note",
                "Four quarter notes: filled heads with stems and no flags, one beat each.",
                b => b.Treble(Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.F))));

            // Eight eighths of 64 ticks add up to 512, one full four-quarter measure.
            all.Add(Draw("eighth-note",
                "Four eighth notes with one flag each, two of them filling one quarter-note beat.",
                b => b.Treble(
                    E(NoteProperName.C), E(NoteProperName.D), E(NoteProperName.E), E(NoteProperName.F),
                    E(NoteProperName.G), E(NoteProperName.A), E(NoteProperName.B), E(NoteProperName.C, high))));

            // The trailing rest of h, 256 ticks, follows the sixteenths and pads out the remainder
            // of the figure.
            all.Add(Draw("sixteenth-note",
                "Four sixteenth notes with two flags each, four of them filling one quarter-note beat.",
                b => b.Treble(
                    S(NoteProperName.C), S(NoteProperName.D), S(NoteProperName.E), S(NoteProperName.F),
                    S(NoteProperName.G), S(NoteProperName.A), S(NoteProperName.B), S(NoteProperName.C, high),
                    Rest(h))));

            // h + q is 384 ticks, three quarters written as one dotted half. The quarter D takes
            // the remaining 128 of 512.
            all.Add(Draw("dotted-note",
                "A dotted half note lasting three beats, followed by a quarter note on the fourth.",
                b => b.Treble(Note(NoteProperName.G, h + q), Q(NoteProperName.D))));

            all.Add(Draw("tie",
                "Two quarter notes of the same pitch joined by a tie. Play the first and hold through the second.",
                b => b.Treble(Q(NoteProperName.G), Q(NoteProperName.G), H(NoteProperName.E)).After(part =>
                {
                    // Sounding gives the primary staff's notes as an indexable list. Entries 0 and
                    // 1 are the two Gs, so adding a note in front of them would change which notes
                    // get tied.
                    var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);

                    NotationExampleScore.Tie(part, sounding[0], sounding[1]);
                })));

            all.Add(Draw("triplet",
                "Three triplet eighth notes marked with a 3, filling one quarter-note beat.",
                b =>
                {
                    // At 96 divisions per quarter, a triplet eighth is 32 ticks and three of them
                    // fill one 96-tick quarter. The G quarter of 96 and the rest of 192 bring the
                    // total to 384, four quarters.
                    const long trip = 32;
                    const long quarter = 96;

                    // A quarter of 128 ticks does not split evenly into three, so this entry asks
                    // for 96 divisions, where 96 / 3 = 32.
                    b.WithDivisions(96).Treble(
                        Note(NoteProperName.C, trip),
                        Note(NoteProperName.D, trip),
                        Note(NoteProperName.E, trip),
                        Note(NoteProperName.G, quarter),
                        Rest(quarter * 2));

                    b.After(part =>
                    {
                        var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);
                        // The tuplet span starts at the first triplet note's BeatNumber rather
                        // than at a fixed tick.
                        var tuplet = part.AddSpanType<TupletSpan>(sounding[0].BeatNumber, 0);

                        // Actual and Normal together state three eighths in the time of two.
                        // BeatDuration of trip * 3 is 96 ticks, exactly one quarter.
                        tuplet.Actual = new NoteLength(BeatFragment.Eighth, 0, 3);
                        tuplet.Normal = new NoteLength(BeatFragment.Eighth, 0, 2);
                        tuplet.BeatDuration = trip * 3;
                        // StartId and StopId bind the span to the first and third triplet notes by
                        // their score uuids.
                        tuplet.StartId = sounding[0].GetScoreUuid();
                        tuplet.StopId = sounding[2].GetScoreUuid();
                        // Flags are ORed in, so any flags the new span already carries are kept.
                        tuplet.Flags |= SpanFlag.Stop | SpanFlag.Bracket;
                    });
                }));

            all.Add(Draw("whole-rest",
                "A whole rest: a filled rectangle hanging under the fourth line, silence for a whole measure.",
                b => b.Treble(Rest(w))));

            all.Add(Draw("half-rest",
                "A half rest sitting on the middle line, two beats of silence, then a half note.",
                b => b.Treble(Rest(h), H(NoteProperName.G))));

            all.Add(Draw("quarter-rest",
                "A quarter rest, the upright squiggle, then three quarter notes.",
                b => b.Treble(Rest(q), Q(NoteProperName.E), Q(NoteProperName.G), Q(NoteProperName.C, high))));

            all.Add(Draw("eighth-rest",
                "An eighth rest with one flag, then an eighth note, filling one beat together.",
                b => b.Treble(Rest(e), E(NoteProperName.G), Q(NoteProperName.E), H(NoteProperName.C, high))));

            all.Add(Draw("sharp",
                "F then F-sharp: a hash-like sharp immediately to the left of the second note head.",
                b => b.Treble(Q(NoteProperName.F), Q(NoteProperName.FSharp), H(NoteProperName.G))));

            all.Add(Draw("flat",
                "B then B-flat: a flat like a lower-case b immediately to the left of the second note head.",
                b => b.Treble(Q(NoteProperName.B), Q(NoteProperName.BFlat), H(NoteProperName.A))));

            all.Add(Draw("natural",
                "In G major, F-sharp from the key signature, then F-natural: the natural cancels the sharp.",
                b => b.InKey(NoteProperName.G, SongKeyMode.Major)
                    .Treble(Q(NoteProperName.FSharp), Q(NoteProperName.F), H(NoteProperName.G))
                    .After(part =>
                    {
                        var staffNotes = NotationExampleScore.Sounding(part.PrimaryStaff);

                        // Only entry 1, the F, gets an explicit Natural accidental. Entry 0 is
                        // F-sharp and is covered by the G major key signature.
                        staffNotes[1].Accidental = AccidentalSymbol.Natural;
                    })));

            all.Add(Draw("accidental",
                "A sharp, a natural and a flat written in front of note heads, not in the key signature.",
                b => b.Treble(Q(NoteProperName.FSharp), Q(NoteProperName.F), Q(NoteProperName.BFlat), Q(NoteProperName.G))
                    .After(part =>
                    {
                        var staffNotes = NotationExampleScore.Sounding(part.PrimaryStaff);

                        // There is no key signature here. The sharp and flat notes carry FSharp
                        // and BFlat names, and only entry 1, the plain F, gets Natural set by
                        // hand.
                        staffNotes[1].Accidental = AccidentalSymbol.Natural;
                    })));

            all.Add(Draw("double-sharp",
                "An F double-sharp, written like a small x, raising F by two semitones to the G key.",
                b => b.Treble(H(NoteProperName.FDoubleSharp), H(NoteProperName.G))));

            all.Add(Draw("double-flat",
                "A B double-flat, two flats side by side, lowering B by two semitones to the A key.",
                b => b.Treble(H(NoteProperName.BDoubleFlat), H(NoteProperName.A))));

            all.Add(Draw("octave-sign",
                "Four quarter notes on the treble staff with 8va and a dashed line above, ending in a downward hook.",
                b => b.Treble(
                        Q(NoteProperName.C, sounding8va), Q(NoteProperName.D, sounding8va),
                        Q(NoteProperName.E, sounding8va), Q(NoteProperName.G, sounding8va))
                    .After(part =>
                    {
                        // The span starts at tick 0 and takes the whole part's BeatDuration, so it
                        // covers all four notes. Those notes are written at sounding8va, two
                        // octaves above Mid's neighbour bass. Val1 is 8, and Down and Stop are
                        // added to Flags.
                        var octave = part.AddSpanType<OctaveSpan>(0, 0);

                        octave.Val1 = 8;
                        octave.Flags |= SpanFlag.Down | SpanFlag.Stop;
                        octave.BeatDuration = part.BeatDuration;
                    })));

            // InTime(3, 4) sets the meter, and three quarters of 128 ticks, 384, fill one measure
            // of it.
            all.Add(Draw("time-signature",
                "A 3/4 time signature after the clef, three quarter-note beats in the measure.",
                b => b.InTime(3, 4).Treble(Q(NoteProperName.C), Q(NoteProperName.E), Q(NoteProperName.G))));

            all.Add(Draw("key-signature",
                "The key signature of G major: one sharp, F-sharp, sitting between the clef and the time signature.",
                b => b.InKey(NoteProperName.G, SongKeyMode.Major)
                    .Treble(Q(NoteProperName.G), Q(NoteProperName.A), Q(NoteProperName.B), Q(NoteProperName.D, high))));

            // After Pickup(), the first quarter, 128 ticks, stands before the bar line, and the
            // next four quarters, 512 ticks, form the full measure.
            all.Add(Draw("anacrusis",
                "A pickup: one quarter note before the first bar line, then a full measure of 4/4.",
                b => b.Pickup().Treble(
                    Q(NoteProperName.G),
                    Q(NoteProperName.C, high), Q(NoteProperName.B), Q(NoteProperName.A), Q(NoteProperName.G))));

            all.Add(Draw("tempo-marking",
                "The word Allegro in italics above the staff, a tempo marking at the start of the piece.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.E), Q(NoteProperName.G), Q(NoteProperName.C, high))
                    .After(part =>
                    {
                        // A WordsSpan one quarter long, starting at tick 0, carries the text
                        // "Allegro", with Italic added to its flags.
                        var words = part.AddSpanType<WordsSpan>(0, 0);

                        words.Flags |= SpanFlag.Italic;
                        words.SetSpanText("Allegro");
                        words.BeatDuration = q;
                    })));

            all.Add(Draw("dynamics",
                "A piano (p) then a forte (f) under the staff, the letters that say how loud to play.",
                b => b.Treble(H(NoteProperName.C, high), H(NoteProperName.G))
                    .After(part =>
                    {
                        // Two DynamicsSpans, each h long: p from 0 and f from h, 256. The second
                        // begins exactly where the first ends, and together they cover the two
                        // half notes, 512 ticks.
                        var quiet = part.AddSpanType<DynamicsSpan>(0, 0);

                        quiet.Dynamics = DynamicSymbol.P;
                        quiet.BeatDuration = h;

                        var loud = part.AddSpanType<DynamicsSpan>(h, 0);

                        loud.Dynamics = DynamicSymbol.F;
                        loud.BeatDuration = h;
                    })));

            all.Add(Draw("crescendo",
                "A hairpin opening to the right under four quarter notes: get gradually louder.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.E), Q(NoteProperName.G), Q(NoteProperName.C, high))
                    .After(part =>
                    {
                        // No Dynamics value is set on a hairpin, only SpanFlag.Up and the whole
                        // part's duration. The diminuendo below differs only by Down and the
                        // reversed note order.
                        var hairpin = part.AddSpanType<DynamicsSpan>(0, 0);

                        hairpin.Flags |= SpanFlag.Up;
                        hairpin.BeatDuration = part.BeatDuration;
                    })));

            all.Add(Draw("diminuendo",
                "A hairpin closing to the right under four quarter notes: get gradually softer.",
                b => b.Treble(
                        Q(NoteProperName.C, high), Q(NoteProperName.G), Q(NoteProperName.E), Q(NoteProperName.C))
                    .After(part =>
                    {
                        var hairpin = part.AddSpanType<DynamicsSpan>(0, 0);

                        hairpin.Flags |= SpanFlag.Down;
                        hairpin.BeatDuration = part.BeatDuration;
                    })));

            all.Add(Draw("staccato",
                "Four quarter notes with a staccato dot above or below each head: play them short and detached.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.F))
                    .After(part =>
                    {
                        // Every note Sounding returns gets Staccato ORed into Articulation, so any
                        // articulation already there is kept.
                        foreach (var note in NotationExampleScore.Sounding(part.PrimaryStaff))
                        {
                            note.Articulation |= ArticulationSymbol.Staccato;
                        }
                    })));

            all.Add(Draw("slur",
                "A slur joining four notes at different pitches: play them smoothly as one phrase.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.G))
                    .After(part =>
                    {
                        var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);

                        // The slur runs from entry 0 to entry 3, C to G, covering all four notes.
                        NotationExampleScore.Slur(part, sounding[0], sounding[3]);
                    })));

            all.Add(Draw("accent",
                "Four quarter notes, the first and third with an accent: play those two louder than the others.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.F))
                    .After(part =>
                    {
                        var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);

                        // Only entries 0 and 2, the C and the E, get Accent; D and F are left as
                        // they are.
                        sounding[0].Articulation |= ArticulationSymbol.Accent;
                        sounding[2].Articulation |= ArticulationSymbol.Accent;
                    })));

            all.Add(Draw("fermata",
                "A whole note with a fermata, the dot under an arc, meaning hold it longer than four beats.",
                b => b.Treble(W(NoteProperName.G))
                    .After(part =>
                    {
                        // The flag is set directly on the first mark of the first measure, not
                        // through Sounding. The only note written here is the whole-note G.
                        part.PrimaryStaff.Measures[0].Marks[0].Flags |= MarkFlag.Fermata;
                    })));

            all.Add(Draw("trill",
                "A whole note with tr above it: alternate that written note with the note above it for the written length.",
                b => b.Treble(W(NoteProperName.D))
                    .After(part =>
                    {
                        var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);

                        // Ornaments is replaced with a new one-item list rather than appended to.
                        // The trill's BeatDuration copies the note's own, so it spans the whole
                        // written length.
                        sounding[0].Ornaments = new List<Ornament>
                        {
                            new Ornament
                            {
                                Type = OrnamentType.TrillMark,
                                BeatDuration = sounding[0].BeatDuration,
                            },
                        };
                    })));

            all.Add(Draw("pedal-marking",
                "A sustain-pedal line under a measure of half notes: press at the start and lift at the end.",
                b => b.Grand(
                        treble: new[] { H(NoteProperName.E), H(NoteProperName.G) },
                        bass: new[] { H(NoteProperName.C, bass), H(NoteProperName.C, bass) })
                    .After(part =>
                    {
                        // This is the only AddSpanType call here with 1 as the second argument, in
                        // a grand-staff part; every other call passes 0. The pedal spans the whole
                        // part, with Line, Start and Stop flags.
                        var pedal = part.AddSpanType<PedalSpan>(0, 1);

                        pedal.Flags |= SpanFlag.Line | SpanFlag.Start | SpanFlag.Stop;
                        pedal.BeatDuration = part.BeatDuration;
                    })));

            all.Add(Draw("fingering-numbers",
                "A C-major fragment fingered 1-2-3-1, the small digits printed next to the note heads.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.F))
                    .After(part =>
                    {
                        var sounding = NotationExampleScore.Sounding(part.PrimaryStaff);
                        // There is one finger per note. The loop indexes sounding by position, so
                        // this array must not outgrow the note list, which has four entries here.
                        var fingers = new[] { 1, 2, 3, 1 };

                        for (int i = 0; i < fingers.Length; i++)
                        {
                            // FromInts gets a single digit for each note, giving the 1-2-3-1
                            // pattern from the caption.
                            sounding[i].Fingering = FingerNumbers.FromInts(fingers[i]);
                        }
                    })));

            // The closing bar style combines three flags: Light, HeavySecond and Repeat.
            all.Add(Draw("repeat-sign",
                "A measure that ends with a repeat sign: a thick-and-thin bar line with two dots.",
                b => b.Treble(Q(NoteProperName.C), Q(NoteProperName.D), Q(NoteProperName.E), Q(NoteProperName.G))
                    .EndBar(MeasureBarStyle.Light | MeasureBarStyle.HeavySecond | MeasureBarStyle.Repeat)));

            all.Add(Draw("da-capo",
                "D.C. al Fine: go back to the beginning and stop at Fine.",
                b => b.Treble(
                        Q(NoteProperName.C), Q(NoteProperName.E), Q(NoteProperName.G), Q(NoteProperName.C, high))
                    .After(part =>
                    {
                        // part.BeatDuration - q puts the D.C. on the last quarter. With four
                        // quarters that is 512 - 128 = 384.
                        var jump = part.AddSpanType<JumpSpan>(part.BeatDuration - q, 0);

                        jump.JumpType = JumpType.DcAlFine;
                        jump.BeatDuration = q;
                    })));

            all.Add(Draw("dal-segno",
                "A segno at the start and D.S. at the end: go back to the sign, not to the beginning.",
                b => b.Treble(
                        Q(NoteProperName.G), Q(NoteProperName.A), Q(NoteProperName.B), Q(NoteProperName.D, high))
                    .After(part =>
                    {
                        // The segno at tick 0 and the D.S. on the last quarter are both JumpSpans
                        // one quarter long, told apart only by JumpType.
                        var segno = part.AddSpanType<JumpSpan>(0, 0);

                        segno.JumpType = JumpType.Segno;
                        segno.BeatDuration = q;

                        var jump = part.AddSpanType<JumpSpan>(part.BeatDuration - q, 0);

                        jump.JumpType = JumpType.DsAlFine;
                        jump.BeatDuration = q;
                    })));

            all.Add(Draw("coda",
                "A coda sign, the circle with a cross, marking the ending section you jump to after a repeat.",
                b => b.Treble(
                        Q(NoteProperName.C, high), Q(NoteProperName.G), Q(NoteProperName.E), Q(NoteProperName.C))
                    .After(part =>
                    {
                        // ToCoda sits at tick 0 and Coda at h, 256, the third quarter. Both are
                        // one quarter long.
                        var toCoda = part.AddSpanType<JumpSpan>(0, 0);

                        toCoda.JumpType = JumpType.ToCoda;
                        toCoda.BeatDuration = q;

                        var coda = part.AddSpanType<JumpSpan>(h, 0);

                        coda.JumpType = JumpType.Coda;
                        coda.BeatDuration = q;
                    })));

            // Text entries carry no configure callback and an empty caption; the reason string is
            // stored as textOnlyReason.
            all.Add(Text("first-and-second-endings",
                "First and second endings are a skip-on-repeat route across two brackets. The engraver " +
                "does not draw MeasureSpan brackets, and a one-bar fixture cannot show playing bracket 1, " +
                "taking the repeat, then skipping to bracket 2."));

            all.Add(Text("legato",
                "Legato on piano is a touch — hold each key until the next sounds — not a unique staff " +
                "glyph. The curve that often accompanies it is a slur, which has its own engraved example."));

            all.Add(Text("chord-symbol",
                "A chord symbol is a letter above the staff naming a harmony you choose how to play. " +
                "HarmonySpan is stored but not engraved, so a one-bar fixture cannot show C, Am and G7 " +
                "as the page describes them."));

            return all;
        }

        /// <summary>
        /// Passes configure by name and leaves textOnlyReason at the constructor's default.
        /// </summary>
        private static NotationExample Draw(string slug, string caption, System.Action<NotationExampleScore> configure)
        {
            return new NotationExample(slug, caption, configure: configure);
        }

        /// <summary>
        /// Passes an empty caption and the reason, leaving configure at the constructor's default.
        /// </summary>
        private static NotationExample Text(string slug, string reason)
        {
            return new NotationExample(slug, caption: "", textOnlyReason: reason);
        }

        /// <summary>
        /// Each helper forwards to the NotationExampleScore method of the same name. A null octave
        /// is passed through unchanged, so the default placement is decided there.
        /// </summary>
        private static MarkStub Q(NoteProperName n, ushort? oct = null) => NotationExampleScore.Q(n, oct);
        private static MarkStub H(NoteProperName n, ushort? oct = null) => NotationExampleScore.H(n, oct);
        private static MarkStub W(NoteProperName n, ushort? oct = null) => NotationExampleScore.W(n, oct);
        private static MarkStub E(NoteProperName n, ushort? oct = null) => NotationExampleScore.E(n, oct);
        private static MarkStub S(NoteProperName n, ushort? oct = null) => NotationExampleScore.S(n, oct);
        private static MarkStub Note(NoteProperName n, long d, ushort? oct = null) => NotationExampleScore.Note(n, d, oct);
        private static MarkStub Rest(long d) => NotationExampleScore.Rest(d);
    }
}
