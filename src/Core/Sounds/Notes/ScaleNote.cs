/*
 * Holds a spelled note within a scale, with a signed octave offset, direction and position flags,
 * and left and right finger numbers for fingering. Clone and ToInvertedDirection return new
 * objects that keep the pattern index and fingering. WithFingering instead changes the current
 * instance and returns it, so every holder of that reference sees the new fingers.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Sounds.Notes
{
    [ApiDocs("Wrapper around NotePitch that provides a NoteProperName, identifying the note within a scale, as well as position data for fingering inference")]
    public class ScaleNote : IFingerableNote
    {
        public NoteProperName Note { get; }

        [ApiDocs("Can serve as an offset (may be negative)")]
        public short Octave { get; }

        public bool IsFinalNote { get; set; }
        public bool IsFirstNote { get; set; }
        public bool IsDescending { get; set; }

        public int PatternIndex { get; set; }
        public int LeftFinger { get; private set; }
        public int RightFinger { get; private set; }

        public ScaleNote Clone(short? octave = null, bool? isDesc = null)
        {
            // Only the octave and direction can be overridden. The first and final flags, pattern
            // index and fingers are carried over.
            return new ScaleNote(Note, octave ?? Octave, isDesc ?? IsDescending, IsFirstNote, IsFinalNote)
            {
                PatternIndex = PatternIndex,
                LeftFinger = LeftFinger,
                RightFinger = RightFinger
            };
        }

        public ScaleNote(
            NoteProperName noteName, short octave, bool isDesc = false, bool isFirst = false, bool isFinal = false)
        {
            Note = noteName;
            Octave = octave;
            IsDescending = isDesc;
            IsFirstNote = isFirst;
            IsFinalNote = isFinal;
        }

        public ScaleNote ToInvertedDirection()
        {
            return Clone(isDesc: !IsDescending);
        }

        public ScaleNote WithFingering(int leftFinger, int rightFinger)
        {
            LeftFinger = leftFinger;
            RightFinger = rightFinger;
            return this;
        }

        /// <summary>
        /// The octave comes from the key's scale offset for this note, not from the raw argument.
        /// The first and final flags stay false.
        /// </summary>
        public ScaleNote(KeySignature key, NoteProperName noteName, short octave, bool isDesc = false)
        {
            Note = noteName;
            Octave = key.Scale.GetNoteOctaveOffset(Note, octave);
            IsDescending = isDesc;
        }

        public override string ToString()
        {
            return $"{Note}{Octave} {(IsDescending ? "DESC" : "ASC")} {(IsFirstNote ? "FIRST" : "")} {(IsFinalNote ? "FINAL" : "")}";
        }
    }
}
