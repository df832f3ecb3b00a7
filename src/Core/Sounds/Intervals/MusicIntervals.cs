/*
 * Maps chord and interval shapes, stored as MusicInterval bit flags where semitone n above the
 * root is bit n − 1, to and from semitone lists, names, scale degrees and chord qualities.
 * FromSemitoneStep fixes that layout, and the converters and ReduceToWellKnownInterval rely on it,
 * with semitone 23 as the upper bound for building shapes. The named constants at the bottom feed
 * ChordIntervals (weights, and with SingleNotes the well-known set), ChordQualitiesToIntervals
 * (used by FromName) and _exactQualities (tried first by ToChordQuality). FromName and
 * WeightInMode memoise results in concurrent dictionaries, so later edits to the tables they read
 * don't reach entries already cached.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Intervals
{
    public static class MusicIntervals
    {
        /// <summary>
        /// True when the shape is one of the SingleNotes or a key of ChordIntervals; SingleNotes
        /// builds a new set on each read, so every call allocates.
        /// </summary>
        public static bool IsWellKnown(this MusicInterval iv) =>
            SingleNotes.Contains(iv) || ChordIntervals.ContainsKey(iv);

        /// <summary>
        /// Highest semitone FromSemitoneIntervals accepts; used as a bit index it also starts
        /// ReduceToWellKnownInterval, whose first bit, 23, holds semitone 24.
        /// </summary>
        private const int MaxIntervalSemitone = 23;
        /// <summary>
        /// Lowest bit index ReduceToWellKnownInterval clears; bit 11 holds semitone 12, so
        /// semitones 1 to 11 are never stripped.
        /// </summary>
        private const int OctaveSemitone = 11;

        /// <summary>
        /// Clears upper bits one at a time from bit at downward, checking before each step, and
        /// stops at the first well-known shape. Example: Major3 plus the semitone-17 flag (bit 16)
        /// is unchanged while bits 23 to 17 are cleared, loses bit 16, and at the call for bit 15
        /// matches Major3. If nothing matches, the result has bits 11 to 23 cleared and the lower
        /// bits kept.
        /// </summary>
        public static MusicInterval ReduceToWellKnownInterval(this MusicInterval iv,
            int at = MaxIntervalSemitone)
        {
            if (IsWellKnown(iv) || at < OctaveSemitone)
                return iv;

            var mask = 1 << at;
            iv = iv & ~(MusicInterval) mask;
            return ReduceToWellKnownInterval(iv, at - 1); // try again recursively
        }

        /// <summary>
        /// Scores how well a shape fits a major or minor key: the ChordIntervals weight, or 0.5 for
        /// shapes not listed, halved when the chord quality is the opposite of the mode. Example:
        /// Minor7 in Major gives 1 × 0.5 = 0.5, while Major7 in Major stays 1.
        /// </summary>
        public static double WeightInMode(this MusicInterval interval, SongKeyMode mode)
        {
            // The key concatenates the enum texts, so each interval and mode pair gets its own
            // cache entry.
            var key = $"{interval}{mode}";
            if (_modeWeights.TryGetValue(key, out var weight))
                return weight;

            // Retrieve interval score as is
            weight = ChordIntervals.GetValueOrDefault(interval, 0.5);

            // Reduce score by 50% if non matching chords
            var chordQuality = interval.ToChordQuality();
            // Only Major and Minor qualities are halved; Suspended, Augmented, Diminished and None
            // keep the base weight, as do single notes, which ToChordQuality reports as None.
            if (mode == SongKeyMode.Major && chordQuality is ChordQuality.Minor)
                weight *= 0.5;
            if (mode == SongKeyMode.Minor && chordQuality is ChordQuality.Major)
                weight *= 0.5;

            return _modeWeights[key] = weight;
        }

        // Standard note intervals between 0-11 semitones
        // + optional intervals between 12-23 semitones
        public static HashSet<MusicInterval> SingleNotes =>
            new()
            {
                MusicInterval.Unison,
                MusicInterval.SecondMinor,
                MusicInterval.SecondMajor,
                MusicInterval.ThirdMinor,
                MusicInterval.ThirdMajor,
                MusicInterval.Fourth,
                MusicInterval.FifthDim,
                MusicInterval.Fifth,
                MusicInterval.SixthMinor,
                MusicInterval.SixthMajor,
                MusicInterval.SeventhMinor,
                MusicInterval.SeventhMajor,
                MusicInterval.Octave,

                // -- optional
                MusicInterval.SecondMinor2,
                MusicInterval.SecondMajor2,
                MusicInterval.ThirdMinor2,
                MusicInterval.ThirdMajor2,
                MusicInterval.Fourth2,
                MusicInterval.FifthDim2,
                MusicInterval.Fifth2,
                MusicInterval.SixthMinor2,
                MusicInterval.SixthMajor2,
                MusicInterval.SeventhMinor2,
                MusicInterval.SeventhMajor2,
                MusicInterval.Octave2
            };

        /// <summary>
        /// Union yields SingleNotes first, then chord keys not already present; FromWellKnownName
        /// takes the first match in this order, and the list is rebuilt on every read.
        /// </summary>
        private static List<MusicInterval> WellKnownIntervals => SingleNotes.Union(ChordIntervals.Keys).ToList();

        /// <summary>
        /// True when every bit of mask is also set in v, e.g. HasAll(Major7, Major3) is true
        /// because Major7 contains the third and fifth.
        /// </summary>
        private static bool HasAll(MusicInterval v, MusicInterval mask) => ((long) v & (long) mask) == (long) mask;


        /// <summary>
        /// Classifies a shape: zero or one bit gives None, an exact table entry wins next, then
        /// ordered fallbacks test diminished, suspended, augmented, minor and major. Order settles
        /// overlaps: ThirdMinor | FifthDim | SeventhMajor has no exact entry and becomes Diminished
        /// because that test runs before Minor. Example: 0, 3, 7, 8 has no exact entry and ends as
        /// Minor. Anything left over is logged as a warning and returns None.
        /// </summary>
        public static ChordQuality ToChordQuality(this MusicInterval i)
        {
            if (IsSingleBitOrZero(i))
                return ChordQuality.None;

            if (_exactQualities.TryGetValue(i, out var quality))
                return quality;

            // Some general fallback interpretations if a precise mapping is missing
            if (HasAll(i, MusicInterval.ThirdMinor | MusicInterval.FifthDim))
                return ChordQuality.Diminished;

            // Suspended needs a second or a fourth together with the fifth, and neither third.
            if ((HasAll(i, MusicInterval.SecondMajor | MusicInterval.Fifth) ||
                 HasAll(i, MusicInterval.Fourth | MusicInterval.Fifth)) &&
                !HasAll(i, MusicInterval.ThirdMinor) &&
                !HasAll(i, MusicInterval.ThirdMajor))
                return ChordQuality.Suspended;

            // ReSharper disable once MergeIntoPattern
            if (HasAll(i, MusicInterval.ThirdMajor) && HasAll(i, MusicInterval.SixthMinor) && !HasAll(i, MusicInterval.Fifth))
                return ChordQuality.Augmented;

            // Minor is tested before Major, so a shape holding both thirds, such as ThirdMinor |
            // ThirdMajor | Fifth, is reported as Minor.
            if (HasAll(i, MusicInterval.ThirdMinor))
                return ChordQuality.Minor;
            if (HasAll(i, MusicInterval.ThirdMajor))
                return ChordQuality.Major;

            ZContexts.Warning(ZEnv.Log, "[CHORD] Unknown chord quality for {interval} = {steps}", i, i.ToSemitoneIntervals());
            return ChordQuality.None;
        }

        /// <summary>
        /// v &amp; (v − 1) clears the lowest set bit, so it is zero exactly when v has one bit; the
        /// separate v == 0 test adds the empty shape. Example: 64 &amp; 63 is 0, but 96 &amp; 95 is
        /// 64.
        /// </summary>
        private static bool IsSingleBitOrZero(MusicInterval v) =>
            (((ulong) v != 0) && ((ulong) v & ((ulong) v - 1)) == 0) || v == 0;


        /// <summary>
        /// A lone "o" becomes "dim7"; otherwise symbols are rewritten in place, e.g. "Ø" to
        /// "min7b5", "Δ" to "Maj7" and "-7" to "min7", before ChordQualities parses the text.
        /// </summary>
        private static string ReplaceChordSymbols(string str) => str == "o" ? "dim7" :
            str.Replace("Δ", "Maj7")
                .Replace("Ø", "min7b5")
                .Replace("-", "min")
                .Replace("+", "aug7");

        /// <summary>
        /// Turns ordinal suffixes such as "3rd" into words such as "Third"; each Replace runs on
        /// the output of the one before it, in the listed order.
        /// </summary>
        private static string ReplaceNumericSymbols(string str) => str
            .Replace("1st", "First")
            .Replace("2nd", "Second")
            .Replace("3rd", "Third")
            .Replace("4th", "Fourth")
            .Replace("5th", "Fifth")
            .Replace("6th", "Sixth")
            .Replace("7th", "Seventh")
            .Replace("8th", "Eighth")
            .Replace("9th", "Ninth")
            .Replace("10th", "Tenth")
            .Replace("11th", "Eleventh")
            .Replace("12th", "Twelfth")
            .Replace("13th", "Thirteenth")
            .Replace("14th", "Fourteenth");

        /// <summary>
        /// Title-cases the name and returns the first entry of WellKnownIntervals that has a chord
        /// name equal to it, ignoring case, or null when none does.
        /// </summary>
        private static MusicInterval? FromWellKnownName(string intervalName)
        {
            var formatted = StringUtils.ToTitleWords(intervalName);

            var idx = WellKnownIntervals.FindIndex(i =>
                IntervalNames.GetChordNames(i).Any(n => n.Equals(formatted, System.StringComparison.OrdinalIgnoreCase))
            );

            if (idx >= 0)
                return WellKnownIntervals[idx];

            return null;
        }

        /// <summary>
        /// Parses an interval or chord name: blank, "none" or "other" give Unison, then an exact
        /// well-known name is tried, then the chord-quality parser, whose result is the first shape
        /// listed for that quality (Major3, Minor3, Aug3, Sus4 or DiminishedTriad). Unparseable
        /// names throw ArgumentException; GetOrAdd stores nothing when its factory throws, so the
        /// same name fails again on every call.
        /// </summary>
        public static MusicInterval FromName(string intervalName, IZContext c = null)
        {
            return _intervalNames.GetOrAdd(intervalName, n =>
            {
                // Ordinals are rewritten first, and this rewritten n, not prettyName, feeds both
                // matching steps below.
                n = ReplaceNumericSymbols(n);

                // prettyName only serves the blank, none and other test: trimmed, dashes turned to
                // spaces, lower-cased.
                var prettyName = n.Trim()
                    .Replace("-", " ")
                    .ToLowerInvariant();

                if (string.IsNullOrWhiteSpace(prettyName) || prettyName.Equals("none") || prettyName.Equals("other"))
                    return MusicInterval.Unison;

                // Try exact match first
                var wellknown = FromWellKnownName(n);
                if (wellknown != null)
                    return wellknown.Value;

                // Then fuzzy match chord names
                var (quality, alteration) = ChordQualities.FromString(ReplaceChordSymbols(n));
                // ReSharper disable once AssignNullToNotNullAttribute
                var match = ChordQualitiesToIntervals[quality];

                // A quality missing from ChordQualitiesToIntervals already made the indexer above
                // throw KeyNotFoundException; here a null alteration is also treated as unknown.
                if (!match.Any() || alteration is null)
                    throw new System.ArgumentException($"Unknown interval: '{n}'");

                // The alteration only gates this point; the returned shape is the first entry of
                // the quality's list.
                return match.First();
            });
        }


        /// <summary>
        /// Maps a distance in semitones to its flag: 0 is Unison and n is bit n − 1, so 7 gives 1
        /// &lt;&lt; 6, the fifth of the table comments below. No upper bound is checked here.
        /// </summary>
        public static MusicInterval FromSemitoneStep(ushort semitones)
        {
            if (semitones == 0)
                return MusicInterval.Unison;

            var shift = semitones - 1;
            return (MusicInterval) (1 << shift);
        }

        /// <summary>
        /// Default form: each value is the gap from the previous note.
        /// </summary>
        public static MusicInterval FromSemitoneIntervals(params ushort[] semitones) =>
            FromSemitoneIntervals(incremental: true, semitones);

        /// <summary>
        /// Builds a shape from semitone values, taken as gaps that add up when incremental or as
        /// distances from the root otherwise. Example: incremental (4, 3) sets 4 then 7, which is
        /// Major3; absolute (4, 7) gives the same. Zero values count as the root and are skipped; a
        /// running value above 23 or a repeated flag throws ArgumentException.
        /// </summary>
        public static MusicInterval FromSemitoneIntervals(bool incremental, params ushort[] semitones)
        {
            var iv = MusicInterval.Unison;
            ushort acc = 0;

            foreach (var step in semitones)
            {
                if (step == 0)
                    continue;

                if (incremental)
                    acc += step;
                else
                    acc = step;

                if (acc > MaxIntervalSemitone)
                    throw new System.ArgumentException($"Semitone {acc} out of bounds");

                var flag = FromSemitoneStep(acc);
                // In absolute mode a repeated distance lands here; in incremental mode each
                // nonzero step raises acc, so the sum never repeats.
                if (iv.HasFlag(flag))
                    throw new System.ArgumentException($"Semitone {acc} is repeated among {string.Join(", ", semitones)}");

                iv |= flag;
            }

            return iv;
        }

        /// <summary>
        /// Inverse of the incremental FromSemitoneIntervals: scans the bits for semitones 1 to 24
        /// upward and records each set one as its gap from the previous note, starting at the root.
        /// Example: Major7 (4, 7, 11) gives [4, 3, 4]; a shape with no bits gives an empty list.
        /// </summary>
        public static List<short> ToSemitoneIntervals(this MusicInterval interval)
        {
            var intervals = new List<short>();
            ushort prevStep = 0;

            for (ushort s = 0; s <= MaxIntervalSemitone; s++)
            {
                ushort step = (ushort) (s + 1);
                if (interval.HasFlag(FromSemitoneStep(step)))
                {
                    intervals.Add((short) (step - prevStep));
                    prevStep = step;
                }
            }

            return intervals;
        }

        /// <summary>
        /// The gaps add up to the highest set semitone, e.g. 11 for Major7, or 0 when no bit is
        /// set.
        /// </summary>
        public static short SumSemitoneIntervals(this MusicInterval interval) =>
            (short) interval.ToSemitoneIntervals().Sum(v => v);

        /// <summary>
        /// Absolute positions with the root 0 first, the notation of the table comments below;
        /// Major3 gives [0, 4, 7] and a shape with no bits gives [0].
        /// </summary>
        public static List<short> ToSemitonePattern(this MusicInterval interval)
        {
            var steps = new List<short> {0};

            for (uint s = 0; s <= MaxIntervalSemitone; s++)
                if (interval.HasFlag(FromSemitoneStep((ushort) (s + 1u))))
                    steps.Add((short) (s + 1u));

            return steps;
        }


        /// <summary>
        /// Builds a chord shape from scale degrees in a key: the letter distance of the root from
        /// the key tonic shifts each degree within the key's scale, modulo 7, and the semitone
        /// distance from the root to that scale note becomes an absolute value for
        /// FromSemitoneIntervals. keySig.Scale.Notes needs at least seven notes for that index; a
        /// degree landing on the root gives 0 and is skipped, and a repeated distance throws.
        /// </summary>
        public static MusicInterval FromScaleDegree(NoteProperName rootNote, ScaleDegree interval, KeySignature keySig)
        {
            var distFromKey = (int) rootNote.ToNoteLetter().Subtract(keySig.NoteName.ToNoteLetter());
            var degrees = interval.ToDegreeNumbers();
            var scaleSteps = new List<ushort>();
            foreach (var degree in degrees)
            {
                var targetDegreeIndex = (degree + distFromKey) % 7;
                var degreeName = keySig.Scale.Notes[targetDegreeIndex];
                scaleSteps.Add((ushort) degreeName.ToNoteName().Subtract(rootNote.ToNoteName()));
            }

            ZContexts.Debug(ZEnv.Log, "[CHORD] {key} {root} {dist} {degrees} => {semitones}", keySig.NoteName, rootNote,
                (int) rootNote.ToNoteLetter() - (int) keySig.NoteName.ToNoteLetter(), degrees, scaleSteps);
            return FromSemitoneIntervals(incremental: false, scaleSteps.ToArray());
        }

        /// <summary>
        /// True when any of five upper flags is set: SecondMajor2 (14 semitones), Fourth2 (17),
        /// SixthMajor2 (21), SeventhMinor2 or SeventhMajor2; Add9, Sus11 and every 9th, 11th and
        /// 13th shape count as extended.
        /// </summary>
        public static bool IsExtended(this MusicInterval interval) =>
            interval.HasFlag(MusicInterval.SecondMajor2)
            || interval.HasFlag(MusicInterval.Fourth2)
            || interval.HasFlag(MusicInterval.SixthMajor2)
            || interval.HasFlag(MusicInterval.SeventhMinor2)
            || interval.HasFlag(MusicInterval.SeventhMajor2);

        /// <summary>
        /// Shapes hold only the notes above the root, which has no bit; the augmented fifth is
        /// spelled as SixthMinor, 8 semitones.
        /// </summary>
        public const MusicInterval Aug3 = MusicInterval.ThirdMajor | MusicInterval.SixthMinor;
        public const MusicInterval Aug7 = MusicInterval.ThirdMajor | MusicInterval.SixthMinor | MusicInterval.SeventhMinor;
        public const MusicInterval AugMaj7 = MusicInterval.ThirdMajor | MusicInterval.SixthMinor | MusicInterval.SeventhMajor;

        public const MusicInterval Major3 = MusicInterval.ThirdMajor | MusicInterval.Fifth;
        public const MusicInterval Major6 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SixthMajor;
        public const MusicInterval Add9 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2;
        public const MusicInterval Major7 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
        /// <summary>
        /// Major seventh with the fifth left out: 0, 4, 11.
        /// </summary>
        public const MusicInterval Major7Triad = MusicInterval.ThirdMajor | MusicInterval.SeventhMajor;
        public const MusicInterval Major9 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor | MusicInterval.SecondMajor2;
        public const MusicInterval Major11 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2;
        public const MusicInterval Major13 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2 | MusicInterval.SixthMajor2;

        /// <summary>
        /// The flat-five shapes are in ChordQualitiesToIntervals and _exactQualities but not in
        /// ChordIntervals, so they are not well known and WeightInMode gives them the default 0.5.
        /// </summary>
        public const MusicInterval MajorFlat5 = MusicInterval.ThirdMajor | MusicInterval.FifthDim;
        public const MusicInterval Major7Flat5 = MusicInterval.ThirdMajor | MusicInterval.FifthDim | MusicInterval.SeventhMajor;

        public const MusicInterval Minor3 = MusicInterval.ThirdMinor | MusicInterval.Fifth;
        public const MusicInterval Minor6 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SixthMajor;
        public const MusicInterval Minor7 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
        public const MusicInterval MinorMajor7 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
        public const MusicInterval Minor9 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2;
        public const MusicInterval Minor11 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2;
        public const MusicInterval Minor13 = MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2 | MusicInterval.SixthMajor2;

        public const MusicInterval Dom7 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
        public const MusicInterval Dom9 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2;
        public const MusicInterval Dom11 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2;
        public const MusicInterval Dom13 = MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2 | MusicInterval.SixthMajor2;

        public const MusicInterval Sus4 = MusicInterval.Fourth | MusicInterval.Fifth;
        public const MusicInterval Sus2 = MusicInterval.SecondMajor | MusicInterval.Fifth;
        public const MusicInterval SevenSus4 = MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SeventhMinor;
        /// <summary>
        /// Sus11 pairs the fifth and minor seventh with the upper ninth and eleventh, and has no
        /// third.
        /// </summary>
        public const MusicInterval Sus11 = MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.SecondMajor2 | MusicInterval.Fourth2;

        /// <summary>
        /// The diminished seventh is spelled with SixthMajor, 9 semitones.
        /// </summary>
        public const MusicInterval FullyDiminished7Th = MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor;
        public const MusicInterval HalfDiminished7Th = MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor;
        public const MusicInterval DiminishedTriad = MusicInterval.ThirdMinor | MusicInterval.FifthDim;

        /// <summary>
        /// Weight per common chord shape, from 1 for the most common down to 0.5; its keys together
        /// with SingleNotes form the well-known set. WeightInMode caches what it reads, so changes
        /// to this public dictionary after a lookup don't reach pairs already cached.
        /// </summary>
        public static Dictionary<MusicInterval, double> ChordIntervals { get; } = new()
        {
            // Most Common: Major (including with extensions)
            [Major3] = 1,
            [Major7] = 1,
            [Major7Triad] = 1,
            [Major9] = 1,
            [Major11] = 1,
            [Major13] = 1,
            [Major6] = 0.9,
            [Add9] = 0.9,

            // Most Common: Minor (including with extensions)
            [Minor3] = 1,
            [Minor7] = 1,
            [Minor9] = 1,
            [Minor11] = 1,
            [Minor13] = 1,
            [Minor6] = 0.9,
            [MinorMajor7] = 0.9,

            // Most Common: Dominant & Suspended (including with extensions)
            [Dom7] = 1,
            [Dom9] = 1,
            [Dom11] = 1,
            [Dom13] = 1,

            [Aug3] = 0.8,
            [Aug7] = 0.7,
            [AugMaj7] = 0.5,

            [Sus4] = 1,
            [Sus2] = 1,
            [SevenSus4] = 1,
            [Sus11] = 1,

            // Least Common: Diminished
            [DiminishedTriad] = 0.5,
            [FullyDiminished7Th] = 0.5,
            [HalfDiminished7Th] = 0.5
        };

        /// <summary>
        /// WeightInMode's cache, keyed by interval text plus mode text and filled on first request.
        /// </summary>
        private static readonly ConcurrentDictionary<string, double> _modeWeights = new();

        /// <summary>
        /// Shapes per quality; order matters because FromName returns the first entry of each list.
        /// </summary>
        public static readonly Dictionary<ChordQuality, List<MusicInterval>> ChordQualitiesToIntervals = new()
        {
            [ChordQuality.Major] = new List<MusicInterval>
            {
                Major3, Major6, Major7, Major7Triad, Major9, Major11, Major13, MajorFlat5, Major7Flat5
            },
            [ChordQuality.Minor] = new List<MusicInterval>
            {
                Minor3, Minor6, Minor7, MinorMajor7, Minor9, Minor11, Minor13
            },
            [ChordQuality.Augmented] = new List<MusicInterval>
            {
                Aug3, Aug7, AugMaj7
            },
            [ChordQuality.Suspended] = new List<MusicInterval>
            {
                Sus4, Sus2, SevenSus4, Sus11
            },
            [ChordQuality.Diminished] = new List<MusicInterval>
            {
                DiminishedTriad, FullyDiminished7Th, HalfDiminished7Th
            }
        };

        /// <summary>
        /// FromName's cache, keyed by the raw input before any rewriting, so differently spelled
        /// names get separate entries.
        /// </summary>
        private static readonly ConcurrentDictionary<string, MusicInterval> _intervalNames = new();

        /// <summary>
        /// Exact shape-to-quality table tried first by ToChordQuality; it holds every key of
        /// ChordIntervals plus MajorFlat5 and Major7Flat5.
        /// </summary>
        private static readonly IReadOnlyDictionary<MusicInterval, ChordQuality> _exactQualities =
            new Dictionary<MusicInterval, ChordQuality>
            {
                // ---------- Diatonic Triads & Sevenths ----------
                [Major3] = ChordQuality.Major, // 0, 4, 7
                [Major6] = ChordQuality.Major, // 0, 4, 7, 9
                [Add9] = ChordQuality.Major, // 0, 4, 7, 14
                [Major7] = ChordQuality.Major, // 0, 4, 7, 11 (common voicing)
                [Major7Triad] = ChordQuality.Major, // 0, 4,  11 (common voicing)
                [Major7Flat5] = ChordQuality.Major, // 0, 4, 6, 11
                [Major9] = ChordQuality.Major, // 0, 4, 7, 11, 14
                [Major11] = ChordQuality.Major, // 0, 4, 7, 11, 14, 17
                [Major13] = ChordQuality.Major, // 0, 4, 7, 11, 14, 17, 21
                [MajorFlat5] = ChordQuality.Major, // 0, 4, 6

                [Minor3] = ChordQuality.Minor, // 0, 3, 7
                [Minor6] = ChordQuality.Minor, // 0, 3, 7, 9
                [Minor7] = ChordQuality.Minor, // 0, 3, 7, 10
                [MinorMajor7] = ChordQuality.Minor, // 0, 3, 7, 11
                [Minor9] = ChordQuality.Minor, // 0, 3, 7, 10, 14
                [Minor11] = ChordQuality.Minor, // 0, 3, 7, 10, 14, 17
                [Minor13] = ChordQuality.Minor, // 0, 3, 7, 10, 14, 17, 21

                // Dominant chords derive quality from 3rd (major)
                [Dom7] = ChordQuality.Major, // 0, 4, 7, 10
                [Dom9] = ChordQuality.Major, // 0, 4, 7, 10, 14
                [Dom11] = ChordQuality.Major, // 0, 4, 7, 10, 14, 17
                [Dom13] = ChordQuality.Major, // 0, 4, 7, 10, 14, 17, 21

                // ---------- Suspended / Quartal Voicings ----------
                [Sus2] = ChordQuality.Suspended, // 0, 2, 7
                [Sus4] = ChordQuality.Suspended, // 0, 5, 7
                [SevenSus4] = ChordQuality.Suspended, // 0, 5, 7, 10
                [Sus11] = ChordQuality.Suspended, // 0, 7, 10, 14

                // ---------- Diminished & Related ----------
                [DiminishedTriad] = ChordQuality.Diminished, // 0, 3, 6
                [HalfDiminished7Th] = ChordQuality.Diminished, // 0, 3, 6, 10
                [FullyDiminished7Th] = ChordQuality.Diminished, // 0, 3, 6, 9

                // ---------- Augmented ----------
                [Aug3] = ChordQuality.Augmented, // 0, 4, 8
                [Aug7] = ChordQuality.Augmented, // 0, 4, 8, 10
                [AugMaj7] = ChordQuality.Augmented // 0, 4, 8, 11
            };
    }
}
