using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords
{
    /// <summary>
    /// A run of marks that together sound one chord of the key, with how well they match it.
    /// </summary>
    internal class ChordMarks
    {
        public Chord Chord { get; }
        public double Score { get; }
        public List<Mark> Marks { get; }

        private ChordMarks(Chord chord, double score, IEnumerable<Mark> marks)
        {
            Chord = chord;
            Score = score;
            Marks = marks.ToList();
        }

        private static IEnumerable<NoteName> Sounding(IEnumerable<Mark> marks) =>
            marks.SelectMany(m => m.PlayedNotes).Where(n => !n.Flags.IsTiedToPriorNote() && n.Pitch != null).Select(n => n.Pitch.NoteName);

        private HashSet<NoteName> ChordNotes => Chord.Notes.Select(n => n.ToNoteName()).ToHashSet();

        /// <summary>
        /// The best chord on a degree of the key that holds every note the marks sound (and at
        /// least two notes), scored by ChordScore and weighted by how common the chord is in the
        /// key's mode; null when none fits exactly.
        /// </summary>
        public static ChordMarks ExactChord(KeySignature key, params Mark[] marks)
        {
            var sounding = Sounding(marks).ToHashSet();
            if (sounding.Count < 2)
                return null;

            ChordMarks best = null;
            foreach (var root in key.Scale.Notes)
            {
                foreach (var interval in MusicIntervals.ChordIntervals.Keys)
                {
                    var chord = new KeyedChord(root, interval, key);
                    var notes = chord.Notes.Select(n => n.ToNoteName()).ToHashSet();
                    if (!sounding.IsSubsetOf(notes))
                        continue;
                    var score = new ChordScore(chord, interval.WeightInMode(key.Mode), marks);
                    if (score.Extra == 0 && score.Score > 0 && (best == null || score.Score > best.Score))
                        best = new ChordMarks(chord, score.Score, marks);
                }
            }

            return best;
        }

        /// <summary>
        /// Takes the marks into the run when every note they sound belongs to the chord.
        /// </summary>
        public bool ExtendChord(params Mark[] marks)
        {
            var notes = ChordNotes;
            if (!Sounding(marks).All(notes.Contains))
                return false;
            AddMarks(marks);
            return true;
        }

        public void AddMarks(params Mark[] marks) => Marks.AddRange(marks.Where(m => !Marks.Contains(m)));

        public override string ToString() => $"<ChordMarks {Chord} {Score:0.##} x{Marks.Count} />";
    }
}
