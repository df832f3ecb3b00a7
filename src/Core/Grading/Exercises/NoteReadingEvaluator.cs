/*
 * Grades note-reading answers and writes the grades onto a graded attempt. Grade looks up each
 * answer's target by id and records whether its first spelling was right without help, and whether
 * it was enharmonic. ApplyToAttempt groups those results by the score mark each target came from
 * and overwrites every graded note's counts, accuracy and points. It then rolls up the attempt and
 * marks accuracy as the only measured dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Grading.Exercises
{
    public sealed class NoteReadingFeedback
    {
        public string TargetId { get; }
        public bool FirstCorrect { get; }
        public bool Assisted { get; }

        /// <summary>
        /// The first answer named the same pitch under another spelling.
        /// </summary>
        public bool Enharmonic { get; }

        public string Explanation { get; }

        public NoteReadingFeedback(string targetId, bool firstCorrect, bool assisted, bool enharmonic, string explanation = null)
        {
            TargetId = targetId;
            FirstCorrect = firstCorrect;
            Assisted = assisted;
            Enharmonic = enharmonic;
            Explanation = explanation;
        }
    }

    public static class NoteReadingEvaluator
    {
        public static List<NoteReadingFeedback> Grade(IReadOnlyList<NoteReadingTarget> targets, ExerciseResponse response)
        {
            // ToDictionary throws on duplicate target ids, so the round's targets must have unique
            // ids.
            var byId = targets.ToDictionary(t => t.Id, t => t);
            var result = new List<NoteReadingFeedback>(response.Answers.Count);
            foreach (var answer in response.Answers)
            {
                // An answer about a target outside the round stops grading with no partial result.
                if (!byId.TryGetValue(answer.TargetId, out var target))
                    throw new ArgumentException("Evaluator received an unknown target");
                // A revealed answer never counts as read.
                var first = !answer.Assisted && target.Matches(answer.FirstSpelling);
                // Enharmonic is reported for assisted answers too; FirstCorrect is not.
                result.Add(new NoteReadingFeedback(target.Id, first, answer.Assisted, target.IsEnharmonicOf(answer.FirstSpelling)));
            }
            return result;
        }

        /// <summary>
        /// Projects the answers onto the attempt's notes: a mark of the round is hit when every
        /// answer about it was right first time, and its accuracy is the share that were. Marks
        /// outside the round count for nothing.
        /// </summary>
        public static void ApplyToAttempt(GradedAttempt attempt, IReadOnlyList<NoteReadingTarget> targets,
            IReadOnlyList<NoteReadingFeedback> feedback, double activeSeconds)
        {
            // Duplicate feedback for one target keeps the first; a target with no feedback gives a
            // null entry below, which counts as asked but not right.
            var resultByTarget = feedback.GroupBy(f => f.TargetId).ToDictionary(g => g.Key, g => g.First());
            var answersByMark = targets.GroupBy(t => t.MarkId)
                                       .ToDictionary(g => g.Key, g => g.Select(t => resultByTarget.GetValueOrDefault(t.Id)).ToList());
            foreach (GradedStaff staff in attempt.Staves)
            foreach (GradedMeasure measure in staff.GradedMeasures)
            foreach (GradedMark mark in measure.GradedMarks)
            {
                var markId = mark.ExpectedMark.Id.ToString();
                answersByMark.TryGetValue(markId, out var answers);
                var right = answers?.Count(a => a is { FirstCorrect: true, Assisted: false }) ?? 0;
                var asked = answers?.Count ?? 0;
                foreach (GradedNote note in mark.GradedNotes)
                {
                    // A mark is hit only when all its answers were right; marks with no answers
                    // get zero notes, so they weigh nothing.
                    note.NoteCount = asked > 0 ? 1u : 0u;
                    note.NotesHit = asked > 0 && right == asked ? 1u : 0u;
                    // Accuracy is in hundredths of a percent: 2 right of 3 asked gives 10000*2/3 =
                    // 6666, since integer division truncates.
                    note.Accuracy = asked > 0 ? (short)(10000 * right / asked) : (short)0;
                    note.Timing = 0;
                    note.Dynamics = 0;
                    note.Points = note.NotesHit;
                }
            }
            attempt.RollupRange(null);
            attempt.Minutes = activeSeconds / 60d;
            // Marks timing and dynamics as ungraded, since the loop zeroed them.
            if (attempt.Options != null) attempt.Options.MeasuredDimensions = GradedDimensions.Accuracy;
        }
    }
}
