using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    /// <summary>
    /// A chord heard within a key, e.g. the G major chord of C major.
    /// </summary>
    public class KeyedChord : Chord
    {
        public KeyedChord(NoteProperName rootNote, MusicInterval interval, KeySignature keySignature, ushort inversion = 0)
            : base(rootNote, interval, keySignature, inversion)
        {
        }

        public KeyedChord(NoteProperName rootNote, ScaleDegree degree, KeySignature keySignature, ushort inversion = 0)
            : base(rootNote, MusicIntervals.FromScaleDegree(rootNote, degree, keySignature), keySignature, inversion)
        {
        }
    }
}
