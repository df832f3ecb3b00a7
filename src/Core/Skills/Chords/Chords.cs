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

        private static List<T> Invert<T>(List<T> notes, ushort inversion)
        {
            var turn = inversion % Math.Max(1, notes.Count);
            return notes.Skip(turn).Concat(notes.Take(turn)).ToList();
        }

        /// <summary>
        /// The chord's notes in playing order, from the root upwards and turned by its inversion
        /// (the first inversion of C major is E G C), each named as the chord's key spells that
        /// pitch.
        /// </summary>
        public static List<NoteProperName> GetNoteNames(IChord chord)
        {
            var root = chord.RootNote.ToNoteName();
            var scale = chord.KeySignature.Scale;
            return Invert(chord.Interval.ToSemitonePattern()
                .Select(st => st == 0 ? chord.RootNote : scale.GetNoteProperName(root.AddSemitones(st)))
                .ToList(), chord.Inversion);
        }

        /// <summary>
        /// The chord's notes spelled by interval, as a chord chart writes them: a minor third
        /// over C is E flat whatever the key.
        /// </summary>
        public static List<NoteProperName> GetSpelledNoteNames(IChord chord) =>
            Invert(chord.Interval.ToSemitonePattern().Select(st => Spell(chord.RootNote, st)).ToList(), chord.Inversion);

        /// <summary>
        /// Octaves above the chord's first note that its note at the index sits, stacking the
        /// notes upwards: each note at or below the pitch class of the one before starts a new
        /// octave, so in A C E the C and E are one octave up (A3 C4 E4).
        /// </summary>
        public static short GetOctaveOffset(this Chord chord, NoteProperName note, int index)
        {
            short octave = 0;
            for (var i = 1; i <= index && i < chord.Notes.Count; i++)
            {
                if ((int) chord.Notes[i].ToNoteName() <= (int) chord.Notes[i - 1].ToNoteName())
                    octave++;
            }

            return octave;
        }

        /// <summary>
        /// The chord's third: the minor or major third it holds, else (suspended) its fourth or
        /// second.
        /// </summary>
        public static NoteName ThirdNote(this IChord chord) =>
            chord.RootNote.ToNoteName().AddSemitones(
                chord.Interval.HasFlag(MusicInterval.ThirdMinor) ? (short) 3
                : chord.Interval.HasFlag(MusicInterval.ThirdMajor) ? (short) 4
                : chord.Interval.HasFlag(MusicInterval.Fourth) ? (short) 5
                : chord.Interval.HasFlag(MusicInterval.SecondMajor) ? (short) 2 : (short) 4);

        /// <summary>
        /// The chord's fifth: perfect, else diminished, else augmented (the minor sixth).
        /// </summary>
        public static NoteName FifthNote(this IChord chord) =>
            chord.RootNote.ToNoteName().AddSemitones(
                chord.Interval.HasFlag(MusicInterval.Fifth) ? (short) 7
                : chord.Interval.HasFlag(MusicInterval.FifthDim) ? (short) 6
                : chord.Interval.HasFlag(MusicInterval.SixthMinor) ? (short) 8 : (short) 7);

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
