using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    ///     Various operations you can perform against a <see cref="NoteLetter" />.
    /// </summary>
    public static class NoteLetters
    {
        /// <summary>
        ///     Return every possible note letter.
        /// </summary>
        /// <returns>List&lt;NoteLetter&gt;.</returns>
        public static List<NoteLetter> All()
        {
            // The list is built fresh on each call, so callers may change it freely.
            return new List<NoteLetter>
            {
                NoteLetter.A,
                NoteLetter.B,
                NoteLetter.C,
                NoteLetter.D,
                NoteLetter.E,
                NoteLetter.F,
                NoteLetter.G
            };
        }

        /// <summary>
        ///     Subtract another note from this note naively (not concerned with <see cref="NoteName" /> or <see cref="NoteProperName" />.
        ///     that is, just take their names.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="other">The other.</param>
        public static NoteLetter Subtract(this NoteLetter name, NoteLetter other) =>
            AddWholeSteps(name, -1 * (int)other);

        /// <summary>
        ///     Add a number of letter steps to this note base note name, traversing the
        ///     octave if specified. (negative values are supported), and return only
        ///     the base name.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="steps">The steps.</param>
        public static NoteLetter AddWholeSteps(this NoteLetter baseName, int steps) =>
            AddWholeStepOctaves(baseName, steps).Item1;

        /// <summary>
        ///     Add a number of letter steps to this note base note name, traversing the
        ///     octave if specified. (negative values are supported), and return both
        ///     the base name and some optional octave count.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="steps">The letter steps.</param>
        /// <param name="octave">The number of octaves to start with.</param>
        public static Tuple<NoteLetter, ushort> AddWholeStepOctaves(this NoteLetter baseName, int steps, ushort octave = 0)
        {
            // steps may be negative. Letters wrap in a cycle of 7: a letter value of 6 plus 2
            // gives 8, which wraps to 1 with the octave raised by one.
            var nextName = (int)baseName + steps;
            var maxNameValue = 7;
            while (nextName >= maxNameValue) {
                nextName -= maxNameValue;
                octave++;
            }

            // octave is unsigned. Stepping below the starting octave from the default 0 decrements
            // past zero, which in an unchecked context wraps to 65535. AddWholeSteps and Subtract
            // discard the octave, so only the letter matters there.
            while (nextName < 0) {
                nextName += maxNameValue;
                octave--;
            }

            return new Tuple<NoteLetter, ushort>((NoteLetter)nextName, octave);
        }

        /// <summary>
        ///     Return the equivalent <see cref="NoteName" />.
        /// </summary>
        /// <param name="letter">The letter.</param>
        public static NoteName ToNoteName(this NoteLetter letter) => Enum.Parse<NoteName>(letter.ToString());

        /// <summary>
        ///     Return the equivalent <see cref="NoteProperName" /> based on the <paramref name="letter" /> and the number of
        ///     <paramref name="alter" />.
        /// </summary>
        /// <param name="letter">The letter.</param>
        /// <param name="alter">The alter.</param>
        public static NoteProperName ToNoteProperName(this NoteLetter letter, int alter)
        {
            // Only the sign of alter matters, so 2 still appends a single "Sharp". Enum.Parse
            // throws when the built name is not a NoteProperName member.
            var name = letter.ToString();
            if (alter < 0)
                name += "Flat";
            if (alter > 0)
                name += "Sharp";

            return Enum.Parse<NoteProperName>(name);
        }

        /// <summary>
        ///     Pass in the root name of the key signature this note is playing within and this method will
        ///     return the number of letters within the key signature the current note traversed. For
        ///     Example: passing a note name of "A" in the key of "C" will result in 5; A is 5 letters away
        ///     from C.
        /// </summary>
        /// <param name="letter">The letter.</param>
        /// <param name="rootLetter">The root letter.</param>
        public static uint GetStepsFromRootLetter(this NoteLetter letter, NoteLetter rootLetter) =>
            (uint)letter < (uint)rootLetter ? 7u - (uint)rootLetter + (uint)letter : (uint)letter - (uint)rootLetter;
    }
}
