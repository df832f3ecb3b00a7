/*
 * Holds a fixed catalogue of chord progressions as static readonly fields, each built once when
 * the class is first used. Every entry pairs a display name, a set of genre flags, a
 * hyphen-separated Roman numeral sequence and an array of key signatures made by the Maj and Min
 * helpers. The numerals name scale degrees relative to a tonic, and the key array lists the tonics
 * the progression is written in. The All list gathers the fields for callers that enumerate the
 * catalogue, and it relies on being initialized after them.
 */
using System.Collections.Generic;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sounds.Patterns;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Skills.Chords
{
    /// <summary>
    /// Standard chord progressions as Roman numerals, with the diatonic keys each is
    /// written in.
    /// </summary>
    public static class ChordProgressions
    {
        /// <summary>
        /// Shorthand that keeps the key arrays short; for example Maj(NoteProperName.G) yields new
        /// KeySignature(G, SongKeyMode.Major), the key of G major.
        /// </summary>
        private static KeySignature Maj(NoteProperName root) =>
            new KeySignature(root, SongKeyMode.Major);

        /// <summary>
        /// Used for the entries written in minor keys: MinorTwoFiveOne, AndalusianCadence,
        /// AeolianProgression, DorianVamp and PhrygianCadence. Every other entry uses Maj, and no
        /// array mixes the two.
        /// </summary>
        private static KeySignature Min(NoteProperName root) =>
            new KeySignature(root, SongKeyMode.Minor);

        /// <summary>
        /// Unlike every other entry, the genre value is not a hand-written | combination but is
        /// derived from MusicGenres.GetAll() through ToFlags.
        /// </summary>
        public static readonly ChordProgression Primary = new ChordProgression(
            "Primary", MusicGenres.ToFlags(MusicGenres.GetAll()), "I-IV-V",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.C), Maj(NoteProperName.A), Maj(NoteProperName.E), Maj(NoteProperName.F), Maj(NoteProperName.BFlat) });

        /// <summary>
        /// Genres are combined with |, so MusicGenre is used as a bit-flag enum and one entry can
        /// belong to several genres; this one is Pop and Rock. Its key array matches Primary's
        /// seven major keys in the same order.
        /// </summary>
        public static readonly ChordProgression AxisOfAwesome = new ChordProgression(
            "Axis of Awesome", MusicGenre.Pop | MusicGenre.Rock, "I-V-vi-IV",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.C), Maj(NoteProperName.A), Maj(NoteProperName.E), Maj(NoteProperName.F), Maj(NoteProperName.BFlat) });

        /// <summary>
        /// Starts on vi, yet the keys are major keys: the numerals are read against the major
        /// tonic, so in C major the sequence is A minor, F, C, G.
        /// </summary>
        public static readonly ChordProgression SensitiveIndie = new ChordProgression(
            "Sensitive Indie", MusicGenre.Pop | MusicGenre.Rock, "vi-IV-I-V",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.E) });

        /// <summary>
        /// Adds Children to the Pop and Rock flags; in C major the numerals I-vi-IV-V give C, A
        /// minor, F, G.
        /// </summary>
        public static readonly ChordProgression DooWop = new ChordProgression(
            "Doo-Wop", MusicGenre.Children | MusicGenre.Pop | MusicGenre.Rock, "I-vi-IV-V",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.F), Maj(NoteProperName.D), Maj(NoteProperName.BFlat) });

        /// <summary>
        /// All numerals are uppercase, so every chord is major; in G major this is G, D, C.
        /// </summary>
        public static readonly ChordProgression ThreeChordRock = new ChordProgression(
            "Three-Chord Rock", MusicGenre.Pop | MusicGenre.Rock, "I-V-IV",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.E), Maj(NoteProperName.C) });

        /// <summary>
        /// Shares its key array, in the same order, with ThreeChordRock; the two differ only in
        /// name and numeral sequence.
        /// </summary>
        public static readonly ChordProgression RockTurnaround = new ChordProgression(
            "Rock Turnaround", MusicGenre.Pop | MusicGenre.Rock, "I-IV-V-IV",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.E), Maj(NoteProperName.C) });

        /// <summary>
        /// Adds the Country flag to Pop and Rock; in G major I-IV-I-V gives G, C, G, D.
        /// </summary>
        public static readonly ChordProgression CountryTrainBeat = new ChordProgression(
            "Country Train Beat", MusicGenre.Pop | MusicGenre.Rock | MusicGenre.Country, "I-IV-I-V",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.C), Maj(NoteProperName.E) });

        /// <summary>
        /// Same genres and key array as CountryTrainBeat, with IV and V swapped in the numerals.
        /// </summary>
        public static readonly ChordProgression CountryTurnaround = new ChordProgression(
            "Country Turnaround", MusicGenre.Pop | MusicGenre.Rock | MusicGenre.Country, "I-V-I-IV",
            new[] { Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.C), Maj(NoteProperName.E) });

        /// <summary>
        /// The lowercase ii marks a minor chord on the second degree; in C major that is D minor,
        /// giving C, D minor, F, G.
        /// </summary>
        public static readonly ChordProgression PreChorusLift = new ChordProgression(
            "Pre-Chorus Lift", MusicGenre.Pop | MusicGenre.Rock, "I-ii-IV-V",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.F) });

        /// <summary>
        /// Twelve numerals, one per bar of the standard blues form; in E, the first key listed, I,
        /// IV and V are E, A and B.
        /// </summary>
        public static readonly ChordProgression TwelveBarBlues = new ChordProgression(
            "Twelve-Bar Blues", MusicGenre.Blues | MusicGenre.Rock, "I-I-I-I-IV-IV-I-I-V-IV-I-I",
            new[] { Maj(NoteProperName.E), Maj(NoteProperName.A), Maj(NoteProperName.G), Maj(NoteProperName.C), Maj(NoteProperName.D), Maj(NoteProperName.BFlat), Maj(NoteProperName.F) });

        /// <summary>
        /// Differs from TwelveBarBlues only in its name and second numeral, IV instead of I; genres
        /// and key array match.
        /// </summary>
        public static readonly ChordProgression QuickChangeBlues = new ChordProgression(
            "Quick-Change Blues", MusicGenre.Blues | MusicGenre.Rock, "I-IV-I-I-IV-IV-I-I-V-IV-I-I",
            new[] { Maj(NoteProperName.E), Maj(NoteProperName.A), Maj(NoteProperName.G), Maj(NoteProperName.C), Maj(NoteProperName.D), Maj(NoteProperName.BFlat), Maj(NoteProperName.F) });

        /// <summary>
        /// The sixth numeral is lowercase iv after an uppercase IV, so the same degree appears
        /// first as a major and then as a minor chord; in F this is B-flat then B-flat minor.
        /// </summary>
        public static readonly ChordProgression JazzBlues = new ChordProgression(
            "Jazz Blues", MusicGenre.Blues | MusicGenre.Jazz, "I-IV-I-I-IV-iv-I-vi-ii-V-I-V",
            new[] { Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.C), Maj(NoteProperName.G) });

        /// <summary>
        /// Two numerals only; in C major V-I is G to C. Its seven keys include E-flat and A-flat
        /// major.
        /// </summary>
        public static readonly ChordProgression AuthenticCadence = new ChordProgression(
            "Authentic Cadence", MusicGenre.Jazz | MusicGenre.Classical, "V-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.AFlat) });

        /// <summary>
        /// Uses IV instead of V before the tonic; in C major it is F to C. Its genres add Children
        /// and Gospel to Classical.
        /// </summary>
        public static readonly ChordProgression PlagalCadence = new ChordProgression(
            "Plagal Cadence", MusicGenre.Classical | MusicGenre.Children | MusicGenre.Gospel, "IV-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.AFlat), Maj(NoteProperName.G), Maj(NoteProperName.D) });

        /// <summary>
        /// Ends on V rather than I. Uses the first six keys of AuthenticCadence in the same order,
        /// leaving out A-flat.
        /// </summary>
        public static readonly ChordProgression HalfCadence = new ChordProgression(
            "Half Cadence", MusicGenre.Classical, "I-V",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat) });

        /// <summary>
        /// V moves to vi instead of I; in C major that is G to A minor. Same key array as
        /// HalfCadence.
        /// </summary>
        public static readonly ChordProgression DeceptiveCadence = new ChordProgression(
            "Deceptive Cadence", MusicGenre.Classical | MusicGenre.Pop, "V-vi",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat) });

        /// <summary>
        /// The degree sign in vii° marks a diminished chord, and the numeral string holds that
        /// non-ASCII character. In C major the sequence is C, F, B diminished, E minor, A minor, D
        /// minor, G, C.
        /// </summary>
        public static readonly ChordProgression CircleOfFifths = new ChordProgression(
            "Circle of Fifths", MusicGenre.Classical, "I-IV-vii°-iii-vi-ii-V-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.AFlat), Maj(NoteProperName.G) });

        // 2-5-1 in major: ii-V-I written in the major key.
        public static readonly ChordProgression TwoFiveOne = new ChordProgression(
            "Two-Five-One", MusicGenre.Jazz, "ii-V-I",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.F), Maj(NoteProperName.C), Maj(NoteProperName.AFlat), Maj(NoteProperName.DFlat), Maj(NoteProperName.G) });

        // 2-5-1 in minor: ii°-V-i written in the minor key.
        public static readonly ChordProgression MinorTwoFiveOne = new ChordProgression(
            "Minor Two-Five-One", MusicGenre.Jazz, "ii°-V-i",
            new[] { Min(NoteProperName.D), Min(NoteProperName.A), Min(NoteProperName.E), Min(NoteProperName.C), Min(NoteProperName.G), Min(NoteProperName.F), Min(NoteProperName.B) });

        // 2-5: ii-V written in the major key.
        public static readonly ChordProgression TwoFive = new ChordProgression(
            "Two-Five", MusicGenre.Jazz, "ii-V",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat), Maj(NoteProperName.F), Maj(NoteProperName.C), Maj(NoteProperName.AFlat), Maj(NoteProperName.DFlat), Maj(NoteProperName.G) });

        // Rhythm Changes "A" turnaround: I-vi-ii-V in the major key.
        public static readonly ChordProgression RhythmChangesTurnaround = new ChordProgression(
            "Rhythm Changes Turnaround", MusicGenre.Jazz, "I-vi-ii-V",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.F), Maj(NoteProperName.EFlat), Maj(NoteProperName.C), Maj(NoteProperName.AFlat) });

        // Cycle turnaround: iii-vi-ii-V.
        public static readonly ChordProgression CycleTurnaround = new ChordProgression(
            "Cycle Turnaround", MusicGenre.Jazz, "iii-vi-ii-V",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.F), Maj(NoteProperName.EFlat), Maj(NoteProperName.C), Maj(NoteProperName.AFlat) });

        /// <summary>
        /// In B-flat, the first key listed, vi-ii-V-I gives G minor, C minor, F, B-flat. Shares its
        /// key array with RhythmChangesTurnaround and CycleTurnaround.
        /// </summary>
        public static readonly ChordProgression PreTonicCycle = new ChordProgression(
            "Pre-Tonic Cycle", MusicGenre.Jazz, "vi-ii-V-I",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.F), Maj(NoteProperName.EFlat), Maj(NoteProperName.C), Maj(NoteProperName.AFlat) });

        // Rhythm Changes bridge: III-VI-II-V.
        public static readonly ChordProgression RhythmChangesBridge = new ChordProgression(
            "Rhythm Changes Bridge", MusicGenre.Jazz, "III-VI-II-V",
            new[] { Maj(NoteProperName.BFlat), Maj(NoteProperName.F), Maj(NoteProperName.EFlat), Maj(NoteProperName.C) });

        /// <summary>
        /// Written in major keys although it opens on the minor iv; in C major that is F minor,
        /// B-flat, C. Its genres include Soul.
        /// </summary>
        public static readonly ChordProgression BackdoorCadence = new ChordProgression(
            "Backdoor Cadence", MusicGenre.Jazz | MusicGenre.Rock | MusicGenre.Soul, "iv-bVII-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat) });

        /// <summary>
        /// Shares its numeral string with FlatSevenResolution, so the numerals alone do not single
        /// out an entry; the two differ in name, genres and key array. Its keys match
        /// BackdoorCadence's.
        /// </summary>
        public static readonly ChordProgression BackdoorResolution = new ChordProgression(
            "Backdoor Resolution", MusicGenre.Jazz | MusicGenre.Rock, "bVII-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.BFlat), Maj(NoteProperName.EFlat) });

        /// <summary>
        /// Lowercase iv in a major key is the minor chord on the fourth degree; in C major this is
        /// F minor to C.
        /// </summary>
        public static readonly ChordProgression MinorPlagal = new ChordProgression(
            "Minor Plagal", MusicGenre.Pop | MusicGenre.Rock | MusicGenre.Gospel, "iv-I",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.F), Maj(NoteProperName.A) });

        /// <summary>
        /// Same numerals as BackdoorResolution but without the Jazz flag; its key array matches
        /// MixolydianVamp's, D, A, G, C, E.
        /// </summary>
        public static readonly ChordProgression FlatSevenResolution = new ChordProgression(
            "Flat Seven Resolution", MusicGenre.Pop | MusicGenre.Rock, "bVII-I",
            new[] { Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.G), Maj(NoteProperName.C), Maj(NoteProperName.E) });

        /// <summary>
        /// In minor keys the b marks a degree lowered from the major scale: in A minor,
        /// i-bVII-bVI-V gives A minor, G, F, E, with the final V a major chord.
        /// </summary>
        public static readonly ChordProgression AndalusianCadence = new ChordProgression(
            "Andalusian Cadence", MusicGenre.Classical | MusicGenre.Pop | MusicGenre.Rock, "i-bVII-bVI-V",
            new[] { Min(NoteProperName.A), Min(NoteProperName.E), Min(NoteProperName.D), Min(NoteProperName.C), Min(NoteProperName.G) });

        /// <summary>
        /// Same minor key array as AndalusianCadence; in A minor i-bVI-bVII is A minor, F, G.
        /// </summary>
        public static readonly ChordProgression AeolianProgression = new ChordProgression(
            "Aeolian", MusicGenre.Pop | MusicGenre.Rock, "i-bVI-bVII",
            new[] { Min(NoteProperName.A), Min(NoteProperName.E), Min(NoteProperName.D), Min(NoteProperName.C), Min(NoteProperName.G) });

        /// <summary>
        /// Minor keys with an uppercase IV, a major chord on the fourth degree; in D minor that is
        /// D minor to G.
        /// </summary>
        public static readonly ChordProgression DorianVamp = new ChordProgression(
            "Dorian Vamp", MusicGenre.Jazz | MusicGenre.Pop | MusicGenre.Rock, "i-IV",
            new[] { Min(NoteProperName.D), Min(NoteProperName.A), Min(NoteProperName.E), Min(NoteProperName.G), Min(NoteProperName.C) });

        /// <summary>
        /// Major keys with bVII, a major chord a whole step below the tonic; in D major that is D
        /// to C.
        /// </summary>
        public static readonly ChordProgression MixolydianVamp = new ChordProgression(
            "Mixolydian Vamp", MusicGenre.Pop | MusicGenre.Rock, "I-bVII",
            new[] { Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.G), Maj(NoteProperName.C), Maj(NoteProperName.E) });

        /// <summary>
        /// Only three keys, each minor: E, A and D. In E, bII-I moves from F to E.
        /// </summary>
        public static readonly ChordProgression PhrygianCadence = new ChordProgression(
            "Phrygian Cadence", MusicGenre.Classical | MusicGenre.Rock | MusicGenre.Flamenco, "bII-I",
            new[] { Min(NoteProperName.E), Min(NoteProperName.A), Min(NoteProperName.D) });

        /// <summary>
        /// Eight numerals; in D major, the first key listed, they give D, A, B minor, F-sharp
        /// minor, G, D, G, A.
        /// </summary>
        public static readonly ChordProgression CanonProgression = new ChordProgression(
            "Canon", MusicGenre.Classical | MusicGenre.Pop, "I-V-vi-iii-IV-I-IV-V",
            new[] { Maj(NoteProperName.D), Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.F), Maj(NoteProperName.A) });

        /// <summary>
        /// In C major I-iii-vi-V gives C, E minor, A minor, G.
        /// </summary>
        public static readonly ChordProgression DescendingBassLine = new ChordProgression(
            "Descending Bass Line", MusicGenre.Classical | MusicGenre.Pop, "I-iii-vi-V",
            new[] { Maj(NoteProperName.C), Maj(NoteProperName.G), Maj(NoteProperName.D), Maj(NoteProperName.A), Maj(NoteProperName.F) });

        /// <summary>
        /// Static readonly fields are initialized in declaration order, so this list must stay
        /// below the entries; placed above them it would capture null references. It holds all 35
        /// entries in declaration order, and a new progression appears here only if added by hand.
        /// </summary>
        public static readonly List<ChordProgression> All = new List<ChordProgression>
        {
            Primary,
            AxisOfAwesome,
            SensitiveIndie,
            DooWop,
            ThreeChordRock,
            RockTurnaround,
            CountryTrainBeat,
            CountryTurnaround,
            PreChorusLift,
            TwelveBarBlues,
            QuickChangeBlues,
            JazzBlues,
            AuthenticCadence,
            PlagalCadence,
            HalfCadence,
            DeceptiveCadence,
            CircleOfFifths,
            TwoFiveOne,
            MinorTwoFiveOne,
            TwoFive,
            RhythmChangesTurnaround,
            CycleTurnaround,
            PreTonicCycle,
            RhythmChangesBridge,
            BackdoorCadence,
            BackdoorResolution,
            MinorPlagal,
            FlatSevenResolution,
            AndalusianCadence,
            AeolianProgression,
            DorianVamp,
            MixolydianVamp,
            PhrygianCadence,
            CanonProgression,
            DescendingBassLine
        };
    }
}
