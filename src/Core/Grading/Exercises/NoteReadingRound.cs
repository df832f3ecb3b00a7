using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// The targets of a note-reading part: the spelling of a one-note mark's pitch, or the root and
    /// quality of a chord mark. A round longer than the pool repeats it, each repeat a round-slot
    /// copy with its own id.
    /// </summary>
    public static class NoteReadingRound
    {
        public static List<NoteReadingTarget> Collect(ScorePart part)
        {
            var targets = new List<NoteReadingTarget>();
            foreach (var (mark, notes) in ExerciseRounds.SoundingMarks(part))
            {
                var clef = mark.MeasureStaff?.GetClefAtMeasureStart(mark.Measure, null)?.Sign ?? ClefSign.Treble;
                var root = notes[0];
                var name = ExerciseRounds.ProperName(root);
                var markId = mark.Id.ToString();
                if (notes.Count == 1)
                {
                    targets.Add(new NoteReadingTarget(markId, NoteReadingTargetKind.PitchSpelling,
                        NoteReadingTarget.PitchSpelling(name), clef, markId, name, root.NoteOctave,
                        staffLocation: NoteReadingStaff.Describe(clef, name, root.NoteOctave)));
                    continue;
                }
                var bottom = root.Pitch.ToSemitoneNumber();
                var third = notes[1].Pitch.ToSemitoneNumber() - bottom;
                var fifth = notes[notes.Count - 1].Pitch.ToSemitoneNumber() - bottom;
                var quality = third == 3
                    ? fifth == 6 ? ChordQuality.Diminished : ChordQuality.Minor
                    : fifth == 8 ? ChordQuality.Augmented : ChordQuality.Major;
                targets.Add(new NoteReadingTarget(markId, NoteReadingTargetKind.ChordQuality,
                    NoteReadingTarget.QualitySpelling(name, quality), clef, markId, name, root.NoteOctave, quality));
            }
            return targets;
        }

        /// <summary>
        /// count targets: the pool shuffled by the seed, reshuffled for each repeat, every one a
        /// round-slot copy numbered by its place in the round.
        /// </summary>
        public static List<NoteReadingTarget> Select(IReadOnlyList<NoteReadingTarget> pool, int seed, int count)
        {
            var round = new List<NoteReadingTarget>();
            if (pool.Count == 0) return round;
            for (var pass = 0; round.Count < count; pass++)
            {
                foreach (var target in ExerciseRounds.Shuffle(pool, seed + pass))
                {
                    if (round.Count >= count) break;
                    round.Add(target.WithRoundSlot(round.Count));
                }
            }
            return round;
        }

        /// <summary>
        /// The prepared round's targets again: each id's pool target under that id.
        /// </summary>
        public static List<NoteReadingTarget> ResolvePrepared(IReadOnlyList<NoteReadingTarget> pool, IEnumerable<string> targetIds)
        {
            var byId = pool.GroupBy(t => t.Id, StringComparer.Ordinal).ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);
            return targetIds.Select(id => byId.TryGetValue(NoteReadingTarget.PoolId(id), out var t)
                ? t.WithId(id)
                : throw new ArgumentException("The prepared round names a target the score does not have: " + id)).ToList();
        }
    }
}
