/*
 * Holds the seven church modes and the minor blues scale as flag sets of intervals over the root,
 * and maps a song key mode to one of them, with Minor and Aeolian sharing the same set.
 */
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;

namespace Veldetro.Core.Skills.Scales
{
    /// <summary>
    /// Each scale is the set of its degrees above the root, closed by the octave.
    /// </summary>
    public static class ScaleIntervals
    {
        /// <summary>
        /// The major scale, and what Get returns for any mode it does not list.
        /// </summary>
        public const MusicInterval Ionian = MusicInterval.SecondMajor | MusicInterval.ThirdMajor | MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SixthMajor | MusicInterval.SeventhMajor | MusicInterval.Octave;
        /// <summary>
        /// Aeolian with the major sixth in place of the minor sixth.
        /// </summary>
        public const MusicInterval Dorian = MusicInterval.SecondMajor | MusicInterval.ThirdMinor | MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SixthMajor | MusicInterval.SeventhMinor | MusicInterval.Octave;
        /// <summary>
        /// Aeolian with the minor second in place of the major second.
        /// </summary>
        public const MusicInterval Phrygian = MusicInterval.SecondMinor | MusicInterval.ThirdMinor | MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SixthMinor | MusicInterval.SeventhMinor | MusicInterval.Octave;
        /// <summary>
        /// Ionian with FifthDim in place of Fourth: the raised fourth is six semitones up, the
        /// pitch a diminished fifth names, so that flag carries it.
        /// </summary>
        public const MusicInterval Lydian = MusicInterval.SecondMajor | MusicInterval.ThirdMajor | MusicInterval.FifthDim | MusicInterval.Fifth | MusicInterval.SixthMajor | MusicInterval.SeventhMajor | MusicInterval.Octave;
        /// <summary>
        /// Ionian with the minor seventh in place of the major seventh.
        /// </summary>
        public const MusicInterval Mixolydian = MusicInterval.SecondMajor | MusicInterval.ThirdMajor | MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SixthMajor | MusicInterval.SeventhMinor | MusicInterval.Octave;
        public const MusicInterval Aeolian = MusicInterval.SecondMajor | MusicInterval.ThirdMinor | MusicInterval.Fourth | MusicInterval.Fifth | MusicInterval.SixthMinor | MusicInterval.SeventhMinor | MusicInterval.Octave;
        /// <summary>
        /// Phrygian with FifthDim in place of Fifth, the only set here lacking a perfect fifth.
        /// </summary>
        public const MusicInterval Locrian = MusicInterval.SecondMinor | MusicInterval.ThirdMinor | MusicInterval.Fourth | MusicInterval.FifthDim | MusicInterval.SixthMinor | MusicInterval.SeventhMinor | MusicInterval.Octave;

        /// <summary>
        /// The minor blues scale: root, minor third, fourth, flat fifth, fifth, minor seventh.
        /// </summary>
        public const MusicInterval Blues = MusicInterval.ThirdMinor | MusicInterval.Fourth | MusicInterval.FifthDim | MusicInterval.Fifth | MusicInterval.SeventhMinor | MusicInterval.Octave;

        /// <summary>
        /// An unset mode is read as Major.
        /// </summary>
        public static MusicInterval Get(SongKeyMode mode) => mode switch
        {
            SongKeyMode.Minor or SongKeyMode.Aeolian => Aeolian,
            SongKeyMode.Dorian => Dorian,
            SongKeyMode.Phrygian => Phrygian,
            SongKeyMode.Lydian => Lydian,
            SongKeyMode.Mixolydian => Mixolydian,
            SongKeyMode.Locrian => Locrian,
            _ => Ionian
        };
    }
}
