/*
 * Extension helpers for NoteProperName, the spelled note names. They pull out the base letter,
 * turn membership in the sharp, flat, double-sharp and double-flat lists into an accidental value
 * from -2 to 2, and combine letter and accidental to reach the unspelled NoteName. Parse reads a
 * spelled note from the start of free text and returns the rest of the text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// Like NoteName, but includes proper spelling for sharps/flats within a scale.
    /// Essentially, this contains the <c>NoteLetter</c> and the "accidental" value.
    /// </summary>
    public static class NoteProperNames
    {
        /// <summary>
        /// Caches letter lookups so each enum value's name is parsed only once.
        /// ConcurrentDictionary lets concurrent callers share the cache.
        /// </summary>
        private static readonly ConcurrentDictionary<NoteProperName, NoteLetter> _letters = new();
        private static List<NoteProperName> Sharps { get; } = new()
        {
            NoteProperName.CSharp,
            NoteProperName.DSharp,
            NoteProperName.ESharp,
            NoteProperName.FSharp,
            NoteProperName.GSharp,
            NoteProperName.ASharp,
            NoteProperName.BSharp
        };

        private static List<NoteProperName> DoubleSharps { get; } = new()
        {
            NoteProperName.CDoubleSharp,
            NoteProperName.DDoubleSharp,
            NoteProperName.EDoubleSharp,
            NoteProperName.FDoubleSharp,
            NoteProperName.GDoubleSharp,
            NoteProperName.ADoubleSharp,
            NoteProperName.BDoubleSharp
        };

        private static List<NoteProperName> Flats { get; } = new()
        {
            NoteProperName.CFlat,
            NoteProperName.DFlat,
            NoteProperName.EFlat,
            NoteProperName.FFlat,
            NoteProperName.GFlat,
            NoteProperName.AFlat,
            NoteProperName.BFlat,
        };

        private static List<NoteProperName> DoubleFlats { get; } = new()
        {
            NoteProperName.CDoubleFlat,
            NoteProperName.DDoubleFlat,
            NoteProperName.EDoubleFlat,
            NoteProperName.FDoubleFlat,
            NoteProperName.GDoubleFlat,
            NoteProperName.ADoubleFlat,
            NoteProperName.BDoubleFlat,
        };

        public static NoteLetter ToNoteLetter(this NoteProperName name)
        {
            // Takes the first character of the enum name, so CSharp and CDoubleFlat both give C.
            return _letters.GetOrAdd(name, n => Enum.Parse<NoteLetter>(n.ToString().Substring(0, 1)));
        }

        public static string ToSpacedString(this NoteProperName name)
        {
            // Spaces each word: CDoubleSharp becomes "C Double Sharp" and DFlat becomes "D Flat".
            return name.ToString().Replace("Double", " Double").Replace("Sharp", " Sharp").Replace("Flat", " Flat");
        }

        public static Tuple<NoteProperName, string> Parse(string str)
        {
            // The first character is parsed case-insensitively as the natural note. Accidentals
            // then move the enum value by 1 or 2, so this depends on the numeric order of
            // NoteProperName.
            var propName = Enum.Parse<NoteProperName>(str.Substring(0, 1), true);
            // Records whether the text after the letter starts right away or after whitespace;
            // this decides how a lone "b" is read.
            var attached = str.Length < 2 || !char.IsWhiteSpace(str[1]);
            // Spelled-out words become symbols, so "C sharp minor" continues as "# minor".
            str = str.Substring(1).Trim().ToLowerInvariant().Replace("sharp", "#").Replace("flat", "b");
            if (str.StartsWith("bb") || str.StartsWith("♭♭"))
            {
                propName -= 2;
                str = str.Substring(2);
            }
            else if (str.StartsWith("##") || str.StartsWith("♯♯"))
            {
                propName += 2;
                str = str.Substring(2);
            }
            else if ((str.StartsWith("b") && (attached || str.Length == 1 || !char.IsLetter(str[1]))) || str.StartsWith("♭"))
            {
                propName -= 1;
                str = str.Substring(1);
            }
            else if (str.StartsWith("#") || str.StartsWith("♯"))
            {
                propName += 1;
                str = str.Substring(1);
            }

            return new Tuple<NoteProperName, string>(propName, str.Trim());
        }

        public static bool IsSingleSharp(this NoteProperName name) => Sharps.Contains(name);
        public static bool IsDoubleSharp(this NoteProperName name) => DoubleSharps.Contains(name);
        public static bool IsSingleFlat(this NoteProperName name) => Flats.Contains(name);
        public static bool IsDoubleFlat(this NoteProperName name) => DoubleFlats.Contains(name);

        public static short ToAccidentalValue(this NoteProperName name)
        {
            // Double lists are checked before single ones. A name in none of the four lists has
            // value 0.
            return IsDoubleFlat(name)
                ? (short) -2
                : IsSingleFlat(name)
                    ? (short) -1
                    : IsDoubleSharp(name)
                        ? (short) 2
                        : IsSingleSharp(name)
                            ? (short) 1
                            : (short) 0;
        }

        public static AccidentalSymbol ToAccidental(this NoteProperName name) =>
            AccidentalSymbols.FromSemitones(ToAccidentalValue(name));
        public static string ToAccidentalUnicode(this NoteProperName name) => ToAccidental(name).ToUnicode();

        public static string ToNoteString(this NoteProperName name)
        {
            return $"{ToNoteLetter(name)}{ToAccidentalUnicode(name)}";
        }

        /// <summary>
        /// Cast into the NoteName enum representing the unspelled note name, e.g. NoteName.CSharp
        /// </summary>
        public static NoteName ToNoteName(this NoteProperName name)
        {
            // The natural letter's unspelled name is shifted by the accidental value, so
            // enharmonic spellings collapse to one NoteName.
            return NoteNames.AddSemitones(NoteLetters.ToNoteName(name.ToNoteLetter()), name.ToAccidentalValue());
        }
    }
}
