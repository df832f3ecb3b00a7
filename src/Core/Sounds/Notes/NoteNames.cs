using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// Extension helpers for NoteName, a pitch class that AddSemitoneOctaves keeps within 12
    /// values, 0 to 11.
    /// </summary>
    public static class NoteNames
    {
        /// <summary>
        /// Caches every spelling for each NoteName, including double accidentals; the filter is
        /// applied on each call. ConcurrentDictionary lets concurrent callers share the cache.
        /// GetOrAdd may run the factory more than once under contention but keeps only one list.
        /// </summary>
        private static readonly ConcurrentDictionary<NoteName, List<NoteProperName>> _nameMap =
            new ConcurrentDictionary<NoteName, List<NoteProperName>>();

        /// <summary>
        /// Each accidental has one fixed root spelling here: CSharp and GSharp, but BFlat and
        /// EFlat.
        /// </summary>
        private static Dictionary<NoteName, NoteProperName> RootNameMap { get; } =
            new Dictionary<NoteName, NoteProperName>
            {
                { NoteName.A, NoteProperName.A },
                { NoteName.ASharpBFlat, NoteProperName.BFlat },
                { NoteName.B, NoteProperName.B },
                { NoteName.C, NoteProperName.C },
                { NoteName.CSharpDFlat, NoteProperName.CSharp },
                { NoteName.D, NoteProperName.D },
                { NoteName.DSharpEFlat, NoteProperName.EFlat },
                { NoteName.E, NoteProperName.E },
                { NoteName.F, NoteProperName.F },
                { NoteName.FSharpGFlat, NoteProperName.FSharp },
                { NoteName.G, NoteProperName.G },
                { NoteName.GSharpAFlat, NoteProperName.GSharp }
            };

        /// <summary>
        ///     If the <paramref name="name" /> is one of the <see cref="NoteLetter" />, i.e {A, B, C, D, E, F, G},
        ///     return the <see cref="NoteLetter" /> otherwise return null.
        /// </summary>
        /// <param name="name">The name.</param>
        public static NoteLetter? ToNoteLetter(this NoteName name)
        {
            if (!name.IsLetter())
                return null;

            // This works because the single-letter NoteName members share their names with
            // NoteLetter members.
            return Enum.Parse<NoteLetter>(name.ToString());
        }

        /// <summary>
        ///     Subtract another note from this note naively (not concerned with key signatures).
        ///     that is, just take their names.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="other">The other.</param>
        public static NoteName Subtract(this NoteName name, NoteName other) =>
            AddSemitones(name, (short)(-1 * (short)other));

        /// <summary>
        ///     Add a number of fifths to this root note. (NOTE: this method,
        ///     and many of the queries around
        ///     medieval theory, do not distinguish between flat and sharp root notes.)
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="fifths">The fifths.</param>
        public static NoteName AddFifths(this NoteName name, int fifths) => AddSemitones(name, (short)(fifths * -5));

        /// <summary>
        ///     Returns <c>true</c> when this is 1 of the 7 basic notes within an ocatave,
        ///     datapoints that do not carry the suffixes like <see cref="NoteName.ASharpBFlat" />.
        /// </summary>
        /// <param name="note">The note.</param>
        public static bool IsLetter(this NoteName note) => note.ToString().Length == 1;

        /// <summary>
        ///     Return the UTF representation of the note for use in an easy-to-read display.
        ///     NOTE: Does not support flats.
        /// </summary>
        /// <param name="note">The note.</param>
        public static string ToUtf8(this NoteName note)
        {
            var name = note.ToString();
            // Any accidental name is cut to its first letter plus "#", so ASharpBFlat gives "A#".
            // Flat spellings never appear.
            return name.Length > 1 ? name[0] + "#" : name;
        }

        /// <summary>
        ///     When the <see cref="NoteName" /> is used as a root note, it is the name of the scale and can be concretely
        ///     inferred.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="preferSharp">if set to <c>true</c> [prefer sharp].</param>
        [ApiDocs("When the NoteName is used as a root note, it is the name of the scale and can be concretely inferred")]
        public static NoteProperName GetRootNoteProperName(this NoteName baseName, bool preferSharp = true)
        {
            // Only F#/Gb honours preferSharp; every other accidental always gets its RootNameMap
            // spelling. A value not in the map throws KeyNotFoundException.
            if (baseName == NoteName.FSharpGFlat) {
                return !preferSharp ? NoteProperName.GFlat : NoteProperName.FSharp;
            }

            return RootNameMap[baseName];
        }

        /// <summary>
        ///     A <see cref="NoteName" /> or semitone distance can ambiguously refer to a number of <see cref="NoteProperName" />.
        ///     This method returns all possible <see cref="NoteProperName" />.
        ///     NOTE: outside a key signature there is no way of telling whether a given semitone distance is sharpened or flattened.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="includeDoubleAccidentals">
        ///     Set to <c>true</c> when double-sharps and double-flats should
        ///     be included.
        /// </param>
        public static List<NoteProperName> GetPossibleNoteProperNames(this NoteName baseName,
            bool includeDoubleAccidentals = false)
        {
            // The returned list is a new filtered copy each time, so callers cannot alter the
            // cached one.
            return _nameMap.GetOrAdd(
                    baseName,
                    bn =>
                    {
                        var npns = new List<NoteProperName>();
                        // Scans every NoteProperName from CDoubleFlat to BDoubleSharp. Those must
                        // stay the lowest and highest members for the cached list to be complete.
                        for (var npn = NoteProperName.CDoubleFlat; npn <= NoteProperName.BDoubleSharp; npn++)
                            if (npn.ToNoteName() == bn)
                                npns.Add(npn);

                        return npns;
                    })
                .Where(npn => includeDoubleAccidentals || (!npn.IsDoubleFlat() && !npn.IsDoubleSharp()))
                .ToList();
        }

        /// <summary>
        ///     Add a number of semitones to this note base note name, traversing the
        ///     octave if specified. (negative values are supported), and return both
        ///     the base name and some optional octave count.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="semitones">The semitones.</param>
        /// <param name="octave">The number of octaves to start with.</param>
        public static Tuple<NoteName, ushort> AddSemitoneOctaves(this NoteName baseName, short semitones,
            ushort octave = 0)
        {
            // This uses the same wrap as AddWholeStepOctaves, but over 12 semitones: a value of 10
            // plus 5 gives 15, which wraps to 3 with the octave raised by one. A negative total
            // lowers octave, which is unsigned and wraps past zero in an unchecked context.
            var nextName = (int)baseName + semitones;
            var maxNameValue = 12;
            while (nextName >= maxNameValue) {
                nextName -= maxNameValue;
                octave++;
            }

            while (nextName < 0) {
                nextName += maxNameValue;
                octave--;
            }

            return new Tuple<NoteName, ushort>((NoteName)nextName, octave);
        }

        /// <summary>
        ///     Add a number of semitones to this note base note name, traversing the
        ///     octave if specified. (negative values are supported), and return only
        ///     the base name.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="semitones">The semitones.</param>
        public static NoteName AddSemitones(this NoteName baseName, short semitones) =>
            AddSemitoneOctaves(baseName, semitones).Item1;

        /// <summary>
        ///     Return the <see cref="NoteLetter" /> reference by the <paramref name="letter" />, or null
        ///     if the character is not one of {A, B, C, D, E, F, G}.
        /// </summary>
        /// <param name="letter">The letter.</param>
        public static NoteLetter? ToNoteLetter(this char letter)
        {
            // Upper-casing through a string means lower-case 'a' to 'g' are accepted too. Any
            // other character returns null.
            letter = letter.ToString().ToUpper().ToCharArray()[0];
            switch (letter) {
                case 'A':
                    return NoteLetter.A;
                case 'B':
                    return NoteLetter.B;
                case 'C':
                    return NoteLetter.C;
                case 'D':
                    return NoteLetter.D;
                case 'E':
                    return NoteLetter.E;
                case 'F':
                    return NoteLetter.F;
                case 'G':
                    return NoteLetter.G;
                default:
                    return null;
            }
        }
    }
}
