using System.Linq;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    public static class Harmonies
    {
        /// <summary>
        /// The chord symbol of a harmony, e.g. "C Maj7" and "C Maj7/E" with "/" between the chord and
        /// a bass that differs from its root; a plain major triad shows its root alone.
        /// </summary>
        public static string GetHarmonyChordName(IHarmony harmony, string bassSeparator)
        {
            var root = harmony.RootHarmony;
            if (root == null) return "";
            var name = root.RootNote.ToNoteString()
                       + (root.Interval == MusicIntervals.Major3
                           ? ""
                           : " " + (IntervalNames.GetChordNames(root.Interval).LastOrDefault() ?? root.Interval.GetIntervalName()));
            var bass = harmony.BassHarmony;
            return bass == null || bass.RootNote == root.RootNote
                ? name
                : name + bassSeparator + bass.RootNote.ToNoteString();
        }
    }
}
