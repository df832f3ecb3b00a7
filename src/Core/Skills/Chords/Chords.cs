using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    public static class Chords
    {
        /// <summary>
        /// The letter steps above the root for each semitone of the first octave: the name of the
        /// interval decides the letter, so a minor third over C is E flat, never D sharp.
        /// </summary>
        private static readonly int[] LetterSteps = { 0, 1, 1, 2, 2, 3, 4, 4, 5, 5, 6, 6 };

        private static NoteProperName Spell(NoteProperName root, int semitones)
        {
            var letter = root.ToNoteLetter().AddWholeSteps(LetterSteps[semitones % 12] + 7 * (semitones / 12));
            var pitch = root.ToNoteName().AddSemitones((short) semitones);
            var alter = ((int) pitch - (int) letter.ToNoteName() + 18) % 12 - 6;
            var suffix = alter switch { -2 => "DoubleFlat", -1 => "Flat", 0 => "", 1 => "Sharp", 2 => "DoubleSharp", _ => null };
            return suffix == null ? pitch.GetRootNoteProperName() : Enum.Parse<NoteProperName>(letter + suffix);
        }

        /// <summary>
        /// The chord's notes from the root upwards, turned by its inversion: the first inversion
        /// of C major is E G C.
        /// </summary>
        public static List<NoteProperName> GetNoteNames(IChordStep chord)
        {
            var notes = chord.Interval.ToSemitonePattern().Select(st => Spell(chord.RootNote, st)).ToList();
            var inversion = chord is IChord c ? c.Inversion % Math.Max(1, notes.Count) : 0;
            return notes.Skip(inversion).Concat(notes.Take(inversion)).ToList();
        }

        /// <summary>
        /// Two chords sound alike when they play the same pitches in the same order, however they
        /// are spelled.
        /// </summary>
        public static bool EqualSoundVoicing(IChord chord, IChord other) =>
            other != null && chord.Notes.Select(n => n.ToNoteName()).SequenceEqual(other.Notes.Select(n => n.ToNoteName()));

        /// <summary>
        /// The decimal packing read back by Chord(ulong).
        /// </summary>
        public static ulong PackChordNumber(Chord chord) =>
            (ulong) chord.RootNote
            + 100ul * (ulong) chord.KeySignature.Mode
            + 1000ul * chord.Inversion
            + 10000ul * (ulong) chord.KeySignature.NoteName
            + 1000000ul * (ulong) chord.Interval;
    }
}
