using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// What the exercise rounds share: the sounding notes of each mark of a part, lowest first, and a
    /// seeded choice that the same seed always repeats.
    /// </summary>
    internal static class ExerciseRounds
    {
        public static IEnumerable<(Mark Mark, List<Note> Notes)> SoundingMarks(ScorePart part) =>
            part.Staves
                .SelectMany(s => s.Measures)
                .OrderBy(m => m.BeatNumber)
                .SelectMany(m => m.Marks.OrderBy(k => k.BeatNumber))
                .Select(mark => (mark, mark.Notes.Where(n => n.Pitch != null)
                                                 .OrderBy(n => n.Pitch.ToSemitoneNumber()).ToList()))
                .Where(x => x.Item2.Count > 0);

        public static NoteProperName ProperName(Note note) => note.NoteLetter.ToNoteProperName(note.NoteAlter);

        /// <summary>
        /// The pool's order shuffled by the seed; the first count are taken.
        /// </summary>
        public static List<T> Shuffle<T>(IReadOnlyList<T> pool, int seed)
        {
            var random = new Random(seed);
            var order = pool.ToList();
            for (var i = order.Count - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                (order[i], order[j]) = (order[j], order[i]);
            }
            return order;
        }
    }
}
