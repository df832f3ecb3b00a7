/*
 * Maps intervals to display names through one lookup table. Single notes fall back to the
 * interval's own name, and GetIntervalName falls back to the semitone pattern when nothing else
 * applies.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;

namespace Veldetro.Core.Sounds.Intervals
{
    /// <summary>
    /// Names of the well-known intervals and chord shapes, in title words. A single interval is
    /// named after its member ("Third Major"); a chord after its MusicXML kind first ("Major
    /// Seventh"), then its common symbols.
    /// </summary>
    public static class IntervalNames
    {
        /// <summary>
        /// Keyed by MusicInterval, with the first string of each array being the name
        /// GetIntervalName returns. Entries use the indexer form, so if two constants compare
        /// equal, the later entry silently replaces the earlier one instead of throwing.
        /// </summary>
        private static readonly Dictionary<MusicInterval, string[]> ChordNames = new Dictionary<MusicInterval, string[]>
        {
            [MusicIntervals.Major3] = new[] { "Major", "Major Triad", "Maj" },
            [MusicIntervals.Minor3] = new[] { "Minor", "Minor Triad", "Min" },
            [MusicIntervals.Aug3] = new[] { "Augmented", "Aug" },
            [MusicIntervals.DiminishedTriad] = new[] { "Diminished", "Dim" },
            [MusicIntervals.Dom7] = new[] { "Dominant", "Dominant Seventh", "7" },
            [MusicIntervals.Major7] = new[] { "Major Seventh", "Maj7" },
            [MusicIntervals.Major7Triad] = new[] { "Major Seventh No Fifth", "Maj7 No5" },
            [MusicIntervals.Minor7] = new[] { "Minor Seventh", "Min7" },
            [MusicIntervals.FullyDiminished7Th] = new[] { "Diminished Seventh", "Dim7" },
            [MusicIntervals.Aug7] = new[] { "Augmented Seventh", "Aug7" },
            [MusicIntervals.AugMaj7] = new[] { "Augmented Major Seventh", "Aug Maj7" },
            [MusicIntervals.HalfDiminished7Th] = new[] { "Half Diminished", "Min7b5" },
            [MusicIntervals.MinorMajor7] = new[] { "Major Minor", "Min Maj7" },
            [MusicIntervals.Major6] = new[] { "Major Sixth", "6" },
            [MusicIntervals.Minor6] = new[] { "Minor Sixth", "Min6" },
            [MusicIntervals.Add9] = new[] { "Add Ninth", "Add9" },
            [MusicIntervals.Dom9] = new[] { "Dominant Ninth", "9" },
            [MusicIntervals.Major9] = new[] { "Major Ninth", "Maj9" },
            [MusicIntervals.Minor9] = new[] { "Minor Ninth", "Min9" },
            [MusicIntervals.Dom11] = new[] { "Dominant Eleventh", "11" },
            [MusicIntervals.Major11] = new[] { "Major Eleventh", "Maj11" },
            [MusicIntervals.Minor11] = new[] { "Minor Eleventh", "Min11" },
            [MusicIntervals.Dom13] = new[] { "Dominant Thirteenth", "13" },
            [MusicIntervals.Major13] = new[] { "Major Thirteenth", "Maj13" },
            [MusicIntervals.Minor13] = new[] { "Minor Thirteenth", "Min13" },
            [MusicIntervals.Sus2] = new[] { "Suspended Second", "Sus2" },
            [MusicIntervals.Sus4] = new[] { "Suspended Fourth", "Sus4" },
            [MusicIntervals.SevenSus4] = new[] { "Dominant Seventh Suspended Fourth", "7sus4" },
            [MusicIntervals.Sus11] = new[] { "Suspended Eleventh", "11sus" },
            [MusicIntervals.MajorFlat5] = new[] { "Major Flat Fifth", "Maj b5" },
            [MusicIntervals.Major7Flat5] = new[] { "Major Seventh Flat Fifth", "Maj7 b5" },
        };

        /// <summary>
        /// Checks the chord table first, then the single-note set, and otherwise returns an empty
        /// list, so an interval found in both gets its chord names.
        /// </summary>
        public static List<string> GetChordNames(MusicInterval interval)
        {
            // ToList copies the array, so a caller that changes the returned list leaves the table
            // intact.
            if (ChordNames.TryGetValue(interval, out var names))
                return names.ToList();
            // The name comes from ToString split into title words, so renaming the member renames
            // what users see.
            if (MusicIntervals.SingleNotes.Contains(interval))
                return new List<string> { interval.ToString().ToTitleWords() };
            // Returns empty, not null, so FirstOrDefault in GetIntervalName yields null and the
            // semitone pattern takes over.
            return new List<string>();
        }

        /// <summary>
        /// The first name of a well-known interval; any other set is named by its semitones above
        /// the root, e.g. "0-4-7-10-13".
        /// </summary>
        public static string GetIntervalName(this MusicInterval interval) =>
            GetChordNames(interval).FirstOrDefault() ?? string.Join("-", interval.ToSemitonePattern());
    }
}
