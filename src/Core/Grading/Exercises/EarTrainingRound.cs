using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// The targets of an ear-training part: a one-note mark asks for the note's scale degree in the
    /// key, a chord mark for its triad quality. Ids are the marks' ids.
    /// </summary>
    public static class EarTrainingRound
    {
        private static readonly string[] DegreeChoices = { "1", "2", "3", "4", "5", "6", "7" };

        private static readonly string[] QualityChoices =
            { nameof(ChordQuality.Major), nameof(ChordQuality.Minor), nameof(ChordQuality.Diminished) };

        public static List<EarTrainingTarget> Collect(ScorePart part)
        {
            var targets = new List<EarTrainingTarget>();
            foreach (var (mark, notes) in ExerciseRounds.SoundingMarks(part))
            {
                var key = mark.KeySignature ?? new KeySignature();
                var root = notes[0];
                var name = ExerciseRounds.ProperName(root);
                var target = new EarTrainingTarget
                {
                    Id = mark.Id.ToString(),
                    MarkId = mark.Id.ToString(),
                    Key = key,
                    Note = name,
                    Octave = root.NoteOctave,
                    Semitone = EarTrainingTarget.SemitoneOf(name, root.NoteOctave),
                };
                if (notes.Count == 1)
                {
                    // A note outside the key's scale is no degree, so it is not asked.
                    var degree = key.Scale.Notes.IndexOf(name) + 1;
                    if (degree <= 0) continue;
                    target.Kind = EarTrainingTargetKind.ScaleDegree;
                    target.Expected = degree.ToString();
                    target.Choices = DegreeChoices;
                }
                else
                {
                    var bottom = root.Pitch.ToSemitoneNumber();
                    var third = notes[1].Pitch.ToSemitoneNumber() - bottom;
                    var fifth = notes[notes.Count - 1].Pitch.ToSemitoneNumber() - bottom;
                    var quality = third == 3
                        ? fifth == 6 ? ChordQuality.Diminished : ChordQuality.Minor
                        : fifth == 8 ? ChordQuality.Augmented : ChordQuality.Major;
                    target.Kind = EarTrainingTargetKind.ChordQuality;
                    target.Quality = quality;
                    target.Expected = quality.ToString();
                    target.Choices = QualityChoices;
                }
                targets.Add(target);
            }
            return targets;
        }

        /// <summary>
        /// At most count targets in an order the seed fixes.
        /// </summary>
        public static List<EarTrainingTarget> Select(IReadOnlyList<EarTrainingTarget> targets, int seed, int count) =>
            ExerciseRounds.Shuffle(targets, seed).Take(count).ToList();

        /// <summary>
        /// The prepared round's targets, in the prepared order; an id the part no longer has means
        /// the round was prepared against another score.
        /// </summary>
        public static List<EarTrainingTarget> ResolvePrepared(IReadOnlyList<EarTrainingTarget> targets, IEnumerable<string> targetIds)
        {
            var byId = targets.GroupBy(t => t.Id, StringComparer.Ordinal).ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);
            return targetIds.Select(id => byId.TryGetValue(id, out var t)
                ? t
                : throw new ArgumentException("The prepared round names a target the score does not have: " + id)).ToList();
        }
    }
}
