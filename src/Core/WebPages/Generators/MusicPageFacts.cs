using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Diagrams.Seeds;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// A chord as root + interval + inversion, with the
    /// symbol, name, url slug and note lists derived for you.
    /// </summary>
    public class ChordSpelling
    {
        static readonly Dictionary<MusicInterval, string> Suffixes = new Dictionary<MusicInterval, string>
        {
            [MusicInterval.ThirdMajor | MusicInterval.Fifth] = "",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth] = "m",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim] = "dim",
            [MusicInterval.ThirdMajor | MusicInterval.SixthMinor] = "aug",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "7",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "maj7",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "m7",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor] = "m7♭5",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor] = "dim7",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "mMaj7",
            [MusicInterval.SecondMajor | MusicInterval.Fifth] = "sus2",
            [MusicInterval.Fourth | MusicInterval.Fifth] = "sus4",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2] = "add9",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "6",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "m6",
        };

        static readonly Dictionary<MusicInterval, string> Qualities = new Dictionary<MusicInterval, string>
        {
            [MusicInterval.ThirdMajor | MusicInterval.Fifth] = "Major",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth] = "Minor",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim] = "Diminished",
            [MusicInterval.ThirdMajor | MusicInterval.SixthMinor] = "Augmented",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "Dominant 7th",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "Major 7th",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "Minor 7th",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor] = "Half Diminished 7th",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor] = "Diminished 7th",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "Minor Major 7th",
            [MusicInterval.SecondMajor | MusicInterval.Fifth] = "Sus2",
            [MusicInterval.Fourth | MusicInterval.Fifth] = "Sus4",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2] = "Add9",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "6th",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "Minor 6th",
        };

        public NoteProperName Root { get; }
        public MusicInterval Interval { get; }
        public ushort Inversion { get; }
        public List<NoteProperName> Notes { get; }
        public List<NoteProperName> Keys { get; }

        public ChordSpelling(NoteProperName root, MusicInterval interval,
            SongKeyMode mode = SongKeyMode.Major, ushort inversion = 0)
        {
            Root = root;
            Interval = interval;
            Inversion = inversion;
            // The chord is built in the mode that suits its quality, not simply the passed mode,
            // which only matters for qualities ModeFor does not sort.
            var chord = new Chord(root, interval, ModeFor(interval, mode), inversion);
            // Keys holds the chord's notes in playing order. Notes holds the spelled names used
            // for display.
            Keys = chord.Notes;
            Notes = Chords.GetSpelledNoteNames(chord);
        }

        /// <summary>A chord with notes the caller chose.</summary>
        public ChordSpelling(NoteProperName root, MusicInterval interval, List<NoteProperName> notes)
        {
            Root = root;
            Interval = interval;
            Notes = notes;
            // With notes chosen by hand, Keys and Notes are the same list object, and Inversion
            // stays 0.
            Keys = notes;
        }

        /// <summary>
        /// The mode a chord should be built in. A minor/diminished quality is built
        /// from the minor, a major/augmented one from the major; anything else keeps
        /// the caller's fallback.
        /// </summary>
        public static SongKeyMode ModeFor(MusicInterval interval, SongKeyMode fallback = SongKeyMode.Major)
        {
            // ModeFor only sorts triad qualities. Sevenths and suspended chords take whatever
            // ChordQuality the helper reports, and anything not listed keeps the fallback.
            switch (MusicIntervals.ToChordQuality(interval))
            {
                case ChordQuality.Minor:
                case ChordQuality.Diminished:
                    return SongKeyMode.Minor;
                case ChordQuality.Major:
                case ChordQuality.Augmented:
                    return SongKeyMode.Major;
                default:
                    return fallback;
            }
        }

        /// <summary>The abbreviation all over the site — C, Am, Fdim, G7.</summary>
        public string Symbol => Root.ToNoteString() + Suffix;

        /// <summary>The proper name, for the meta description.</summary>
        public string Name => Root.ToSpacedString() + " " + QualityName;

        /// <summary>c-major, f-sharp-minor, d-double-flat-major — the url.</summary>
        public string Slug => Root.ToString().Replace("DoubleSharp", "-double-sharp")
            .Replace("DoubleFlat", "-double-flat")
            .Replace("Sharp", "-sharp")
            .Replace("Flat", "-flat")
            .ToLowerInvariant()
            + "-" + QualityName.ToLowerInvariant().Replace(" ", "-").Replace("♭", "-flat");

        /// <summary>C E♭ G, space-laced.</summary>
        public string NoteList => string.Join(" ", Notes.Select(n => n.ToNoteString()));

        /// <summary>C, E♭, G — with the commas, for alt text and descriptions.</summary>
        public string NoteListCommas => string.Join(", ", Notes.Select(n => n.ToNoteString()));

        /// <summary>
        /// Unknown intervals get no suffix, so Symbol is then just the root.
        /// </summary>
        string Suffix => Suffixes.TryGetValue(Interval, out var suffix) ? suffix : "";
        /// <summary>
        /// Falls back to the interval's own name, so any interval still gets a slug and page name.
        /// </summary>
        public string QualityName => Qualities.TryGetValue(Interval, out var quality)
            ? quality
            : IntervalNames.GetIntervalName(Interval);

        public override string ToString() => $"<{Symbol} {NoteList} />";
    }

    /// <summary>
    /// Everything the music pages can say, in one place, with no engine needed.
    /// </summary>
    public static class MusicPageFacts
    {
        /// <summary>The keys the pages are built for.</summary>
        public static List<KeySignature> Keys => CircleOfFifths.GetKeySignatures(false);

        /// <summary>The seven triads a key gives you… in root position.</summary>
        public static List<ChordSpelling> DiatonicTriads(KeySignature key) => Degrees(key, 3);

        /// <summary>
        /// Four-note stacks give the seventh chords, named through SeventhInterval.
        /// </summary>
        public static List<ChordSpelling> DiatonicSevenths(KeySignature key) => Degrees(key, 4);

        static List<ChordSpelling> Degrees(KeySignature key, int size)
        {
            var notes = key.Scale.Notes;
            var chords = new List<ChordSpelling>();

            // Builds one chord per scale note, so the count follows the scale's length rather than
            // a fixed seven.
            for (var degree = 0; degree < notes.Count; degree++)
            {
                var stack = new List<NoteProperName>();
                for (var i = 0; i < size; i++)
                    stack.Add(notes[(degree + i * 2) % notes.Count]);

                var third = Semitones(stack[0], stack[1]);
                var fifth = Semitones(stack[0], stack[2]);
                var interval = size >= 4
                    ? SeventhInterval(third, fifth, Semitones(stack[0], stack[3]))
                    : TriadInterval(third, fifth);

                // Uses the stacked scale notes as the spelling, so each chord keeps the key's own
                // letters (B D F in C major) instead of a spelling derived from the interval.
                chords.Add(new ChordSpelling(stack[0], interval, stack));
            }
            return chords;
        }

        /// <summary>
        /// Adds 12 before the second modulo because C# % keeps the sign of the left operand, so a
        /// negative difference still lands in 0..11. For example, from B (11) to D (2) gives (2 -
        /// 11) % 12 = -9, then (-9 + 12) % 12 = 3.
        /// </summary>
        static int Semitones(NoteProperName from, NoteProperName to) =>
            (((int) to.ToNoteName() - (int) from.ToNoteName()) % 12 + 12) % 12;

        static MusicInterval TriadInterval(int third, int fifth)
        {
            if (third == 4 && fifth == 7) return MusicInterval.ThirdMajor | MusicInterval.Fifth;
            if (third == 3 && fifth == 7) return MusicInterval.ThirdMinor | MusicInterval.Fifth;
            if (third == 3 && fifth == 6) return MusicInterval.ThirdMinor | MusicInterval.FifthDim;
            // An augmented fifth is the same 8 semitones as a minor sixth, and the Suffixes and
            // Qualities tables key augmented by this same bit pair.
            if (third == 4 && fifth == 8) return MusicInterval.ThirdMajor | MusicInterval.SixthMinor; // augmented
            // Any other third and fifth, such as a suspended or odd-scale stack, falls back to a
            // major triad, so the name can disagree with the notes.
            return MusicInterval.ThirdMajor | MusicInterval.Fifth;
        }

        static MusicInterval SeventhInterval(int third, int fifth, int seventh)
        {
            if (third == 4 && fifth == 7 && seventh == 11) return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
            if (third == 4 && fifth == 7 && seventh == 10) return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
            if (third == 3 && fifth == 7 && seventh == 10) return MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
            if (third == 3 && fifth == 7 && seventh == 11) return MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
            if (third == 3 && fifth == 6 && seventh == 10) return MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor; // half-diminished
            // The diminished seventh is 9 semitones, the same as a major sixth, which is how the
            // tables key dim7.
            if (third == 3 && fifth == 6 && seventh == 9) return MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor; // diminished
            // Unmatched stacks fall back to major seventh, and the name then need not match the
            // notes.
            return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
        }

        /// <summary>The key that shares the accidentals — C minor and E♭ major.</summary>
        public static KeySignature Relative(KeySignature key) =>
            key.Mode == SongKeyMode.Major
                ? new KeySignature(key.Scale.Notes[5], SongKeyMode.Minor)   // the sixth degree
                : new KeySignature(key.Scale.Notes[2], SongKeyMode.Major);  // the third degree

        /// <summary>Same note, other mode — C major and C minor.</summary>
        public static KeySignature Parallel(KeySignature key) =>
            new KeySignature(key.NoteName, key.Mode == SongKeyMode.Major ? SongKeyMode.Minor : SongKeyMode.Major);

        /// <summary>The keys a fifth either way — the circle of fifths, at this note.</summary>
        public static List<KeySignature> CircleNeighbors(KeySignature key)
        {
            var neighbors = new List<KeySignature>();
            foreach (var steps in new[] { -1, 1 })
            {
                try
                {
                    neighbors.Add(new KeySignature(
                        CircleOfFifths.ForSteps(key.NoteName, steps, key.Mode), key.Mode));
                }
                catch (ArgumentException) { } // off the table — no key notation for it
            }
            return neighbors;
        }

        /// <summary>
        /// The notes as a chord diagram hears them: C5 E5 G5. The octave climbs
        /// whenever a lower letter follows a higher one, so an inversion (C G E)
        /// still reads as a chord with no downward leaps.
        /// </summary>
        public static string DiagramNotes(IEnumerable<NoteProperName> notes, int octave = 5)
        {
            var words = new List<string>();
            int previous = -1;
            foreach (var note in notes)
            {
                var index = LetterIndex(note);
                // Treats an equal letter as a climb too, so a repeated letter or a letter that
                // wraps (B then C) goes up an octave instead of repeating the same octave. For
                // example, C G E reads C5 G5 E6.
                if (previous >= 0 && index <= previous) octave++;
                previous = index;
                words.Add(note.ToNoteString() + octave);
            }
            return string.Join(" ", words);
        }

        /// <summary>
        /// Returns -1 for a letter missing from the list. A first note at -1 leaves previous
        /// negative, so the next note never climbs.
        /// </summary>
        static int LetterIndex(NoteProperName note) =>
            Array.IndexOf(new[]
            {
                NoteLetter.C, NoteLetter.D, NoteLetter.E, NoteLetter.F,
                NoteLetter.G, NoteLetter.A, NoteLetter.B,
            }, note.ToNoteLetter());

        /// <summary>The standard meta for a chord diagram.</summary>
        public static DiagramMeta Diagram(ChordSpelling chord, KeySignature key, string title, string caption = null) =>
            new DiagramMeta { Title = title, Caption = caption, Key = key.GetName(" "), Notes = DiagramNotes(chord.Keys) };

        /// <summary>The symbol in plain characters.</summary>
        public static string Ascii(string symbol) =>
            symbol.Replace("♯", "#").Replace("♭", "b").Replace("°", "dim");

        /// <summary>
        /// How a reader sees a key — the sharps or the flats, counted and listed.
        /// </summary>
        public static string AccidentalPhrase(KeySignature key)
        {
            var accidentals = key.GetAccidentals();
            if (!accidentals.Any()) return "no sharps and no flats";
            // Assumes a key's accidentals are all sharps or all flats, so only the first one is
            // checked.
            var kind  = accidentals.First().ToAccidentalValue() > 0 ? "sharp" : "flat";
            // Counts names only one to seven. Any larger count is written as digits.
            var count = Counts.TryGetValue(accidentals.Count, out var word) ? word : accidentals.Count.ToString();
            return $"{count} {kind}{(accidentals.Count == 1 ? "" : "s")} ({string.Join(", ", accidentals.Select(a => a.ToNoteString()))})";
        }

        /// <summary>"c-sharp-major" — a url that says what the page is about.</summary>
        public static string KeySlug(KeySignature key) =>
            key.NoteName.ToString()
                .Replace("DoubleSharp", "-double-sharp")
                .Replace("DoubleFlat", "-double-flat")
                .Replace("Sharp", "-sharp")
                .Replace("Flat", "-flat")
                .ToLowerInvariant()
            + "-" + key.Mode.ToString().ToLowerInvariant();

        /// <summary>Every key there is.</summary>
        public static List<KeySignature> AllKeys => CircleOfFifths.GetKeySignatures(true);

        /// <summary>The same sound on the other page — F-sharp major and G-flat major.</summary>
        public static KeySignature EnharmonicTwin(KeySignature key) =>
            AllKeys.FirstOrDefault(k => k.Mode == key.Mode && k.NoteName != key.NoteName
                && k.NoteName.ToNoteName() == key.NoteName.ToNoteName());

        /// <summary>Whether the key is one of the keys the pages are built for.</summary>
        public static bool IsCanonical(KeySignature key) =>
            Keys.Any(k => k.Mode == key.Mode && k.NoteName == key.NoteName);

        /// <summary>
        /// Compares pitch only, so B♯ or F♭ count as white keys here and E♯ is not a black key.
        /// </summary>
        public static bool IsBlackKey(NoteProperName note) =>
            note.ToNoteName() == NoteName.CSharpDFlat || note.ToNoteName() == NoteName.DSharpEFlat
         || note.ToNoteName() == NoteName.FSharpGFlat || note.ToNoteName() == NoteName.GSharpAFlat
         || note.ToNoteName() == NoteName.ASharpBFlat;

        /// <summary>
        /// True for a spelled pitch that lands on a white key other than its own letter, such as F♭
        /// or B♯.
        /// </summary>
        public static bool IsWhiteKeyAccidental(NoteProperName note) =>
            !IsBlackKey(note)
         && !(note.ToNoteLetter().ToNoteName() == note.ToNoteName());

        /// <summary>F-sharp, read aloud — and the mode with it.</summary>
        public static string Spoken(KeySignature key) =>
            key.NoteName.ToSpacedString().Replace(" Sharp", "-sharp").Replace(" Flat", "-flat")
            + " " + key.Mode.ToString().ToLowerInvariant();

        /// <summary>
        /// The spoken key flattened for searching — lowercase, spaces not hyphens.
        /// </summary>
        public static string Query(KeySignature key) =>
            Spoken(key).Replace("-", " ").ToLowerInvariant();

        /// <summary>
        /// A scale's fingering over ONE octave — the first seven fingers and the last.
        /// </summary>
        public static List<int> OneOctaveFingers(KeySignature key, bool rightHand)
        {
            var all = ScaleFingering.GetAscendingFingers(key.Scale, rightHand);
            // Assumes the ascending list holds at least seven fingers. The octave's top note then
            // takes the final finger of the whole run.
            var one = all.Take(7).ToList();
            one.Add(all[all.Length - 1]);
            return one;
        }

        public static List<int> TwoOctaveFingers(KeySignature key, bool rightHand) =>
            ScaleFingering.GetAscendingFingers(key.Scale, rightHand).ToList();

        /// <summary>
        /// The step from each scale note to the next, in words.
        /// </summary>
        public static List<string> Steps(KeySignature key)
        {
            var notes = key.Scale.Notes;
            var steps = new List<string>();
            for (var i = 0; i < notes.Count; i++)
            {
                // Wraps from the last note back to the first, so the list also covers the step up
                // to the octave.
                var next = notes[(i + 1) % notes.Count];
                var semitones = Semitones(notes[i], next);
                // Any step other than 1 or 2 is spelled out in semitones, for example 3 for the
                // augmented second in a harmonic minor scale.
                steps.Add(semitones == 2 ? "whole" : semitones == 1 ? "half" : semitones + " semitones");
            }
            return steps;
        }

        static readonly Dictionary<int, string> Counts = new Dictionary<int, string>
        {
            [1] = "one", [2] = "two", [3] = "three", [4] = "four",
            [5] = "five", [6] = "six", [7] = "seven",
        };
    }
}
