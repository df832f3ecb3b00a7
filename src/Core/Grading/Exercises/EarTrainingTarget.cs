using System;
using System.Collections.Generic;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One sound to name in an ear-training round: a scale degree of <see cref="Key" /> or the quality
    /// of a triad, with the answer choices shown and the score mark it stands for.
    /// </summary>
    public sealed class EarTrainingTarget
    {
        static readonly string[] DegreeNames = { "tonic", "supertonic", "mediant", "subdominant", "dominant", "submediant", "leading tone" };

        public string Id { get; set; }

        public string MarkId { get; set; }

        public EarTrainingTargetKind Kind { get; set; }

        public KeySignature Key { get; set; }

        public NoteProperName? Note { get; set; }

        public ushort Octave { get; set; } = 4;

        /// <summary>
        /// The pitch played when the target has no written <see cref="Note" />.
        /// </summary>
        public short Semitone { get; set; }

        public ChordQuality? Quality { get; set; }

        /// <summary>
        /// The right answer: the degree number for a scale degree, the quality name for a chord.
        /// </summary>
        public string Expected { get; set; }

        public IReadOnlyList<string> Choices { get; set; } = Array.Empty<string>();

        public string DegreeName => int.TryParse(Expected, out var degree) ? NameForDegree(degree, Key?.Mode ?? SongKeyMode.Major) : Expected;

        public bool Matches(string spelling) =>
            spelling != null && string.Equals(spelling.Trim(), Expected?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The MIDI number of a written note in an octave: octave 4 starts at middle C, 60.
        /// </summary>
        public static short SemitoneOf(NoteProperName name, ushort octave) =>
            (short)(Sounds.Notes.Octave.FromNumber(octave).SemitoneNumber + (short)name.ToNoteName());

        /// <summary>
        /// The functional name of degree 1..7; outside the major modes the seventh degree is a subtonic.
        /// </summary>
        public static string NameForDegree(int degree, SongKeyMode mode)
        {
            if (degree < 1 || degree > DegreeNames.Length) return degree.ToString();
            if (degree == 7 && mode != SongKeyMode.Major && mode != SongKeyMode.Ionian && mode != SongKeyMode.Lydian) return "subtonic";
            return DegreeNames[degree - 1];
        }
    }
}
