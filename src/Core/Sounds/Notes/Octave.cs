/*
 * Holds an octave number with value equality, preset octaves, a semitone base and the clef for
 * that range. Instances come only from FromNumber or the presets, and FromNumber always creates a
 * new object. Comparisons must therefore use Equals or Number, not reference identity.
 */
using System;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Notes
{
    public class Octave : IEquatable<Octave>
    {
        public static Octave Lowest { get; } = new Octave(0);
        public static Octave Bass { get; } = new Octave(3);
        public static Octave Middle { get; } = new Octave(5);
        public static Octave Highest { get; } = new Octave(8);

        private Octave(ushort number)
        {
            Number = number;
        }

        [ApiDocs("The octave number")]
        public ushort Number { get; }

        [InputIgnore] public static int OctaveSize => 12;
        /// <summary>
        /// Counts from (Number + 1) * 12, so octave 4 gives 60.
        /// </summary>
        [InputIgnore] public short SemitoneNumber => (short) ((Number + 1) * OctaveSize);
        [InputIgnore] public ClefSign Clef => GetOctaveClef(Number);

        #region Equality membership

        public bool Equals(Octave other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return Number == other.Number;
        }

        public static Octave FromNumber(ushort number) => new Octave(number);

        #endregion

        #region Math

        public static ClefSign GetOctaveClef(ushort number)
        {
            // Octave 5 (Middle) and above use treble; lower octaves use bass.
            return number >= Middle.Number ? ClefSign.Treble : ClefSign.Bass;
        }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType()) return false;

            return Equals((Octave) obj);
        }

        public override int GetHashCode()
        {
            return Number.GetHashCode();
        }

        #endregion
    }
}
