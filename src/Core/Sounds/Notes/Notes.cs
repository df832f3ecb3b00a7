using System.Collections.Generic;

namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    ///     Various datapoints about a note as it exists on a physical
    ///     music sheet.
    /// </summary>
    public static class Notes
    {
        /// <summary>
        ///     Given a <paramref name="notes" /> list check all pitches for duplicate semitones and return
        ///     the list of duplicates.
        /// </summary>
        /// <param name="notes">The notes.</param>
        public static List<INote> GetDuplicateNotes(this IEnumerable<INote> notes)
        {
            // The lookup is keyed by semitone number. The first note at each semitone is kept and
            // every later one is reported, so three notes on one semitone yield two duplicates.
            // Notes without a pitch are skipped.
            var lookup = new Dictionary<int, INote>();
            var duplicates = new List<INote>();
            foreach (var note in notes)
                if (note.Pitch != null) {
                    var semitone = note.Pitch.ToSemitoneNumber();
                    if (!lookup.TryAdd(semitone, note))
                        duplicates.Add(note);
                }

            return duplicates;
        }
    }
}
