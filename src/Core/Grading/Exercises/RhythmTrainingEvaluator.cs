/*
 * Copies a finished rhythm match onto a graded attempt. ApplyToAttempt finds each graded mark's
 * onset by mark id, then that onset's position in the list. It uses the match result at that
 * position to set one-note hit, timing and points values, then rolls up. Stamp writes the match
 * totals and active minutes onto the attempt and each of its score histories.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Grading.Exercises;

public static class RhythmTrainingEvaluator
{
    public static void ApplyToAttempt(GradedAttempt attempt, RhythmMatch match, IReadOnlyList<RhythmOnset> onsets)
    {
        // Throws if two onsets share a mark id.
        var byMark = onsets.ToDictionary(o => o.MarkId, o => o);
        // Only results tied to an expected onset are kept, keyed by that onset's position; entries
        // with a negative index are dropped.
        var results = match.Results.Where(r => r.ExpectedIndex >= 0).ToDictionary(r => r.ExpectedIndex, r => r);
        var orderIndex = new Dictionary<string, int>();
        for (var i = 0; i < onsets.Count; i++) orderIndex[onsets[i].Id] = i;

        foreach (var staff in attempt.Staves)
        foreach (var measure in staff.GradedMeasures)
        foreach (var gradedMark in measure.GradedMarks)
        {
            var markId = gradedMark.ExpectedMark.Id.ToString();
            // Marks with no onset in this phrase are zeroed, so they add nothing to the rollup.
            if (!byMark.TryGetValue(markId, out var onset) || !orderIndex.TryGetValue(onset.Id, out var k))
            {
                foreach (var gradedNote in gradedMark.GradedNotes)
                {
                    gradedNote.NoteCount = 0;
                    gradedNote.NotesHit = 0;
                    gradedNote.Accuracy = 0;
                    gradedNote.Timing = 0;
                    gradedNote.Dynamics = 0;
                    gradedNote.Points = 0;
                }
                continue;
            }

            results.TryGetValue(k, out var result);
            // When no result exists at this position, result stays null and fails the pattern, so
            // the note counts as missed.
            var hit = result is { Miss: false, Extra: false };
            foreach (var gradedNote in gradedMark.GradedNotes)
            {
                gradedNote.NoteCount = 1;
                gradedNote.NotesHit = hit ? 1u : 0;
                gradedNote.Accuracy = 0;
                gradedNote.Dynamics = 0;
                // Misses get a fixed 0.15 second timing value; hits use the measured error.
                gradedNote.TimingAttack = hit ? (decimal)result!.ErrorSeconds : 0.15m;
                gradedNote.Points = hit ? 1u : 0;
            }
        }

        // Runs only after every note is written, so the rollup sees the final per-note values.
        attempt.RollupRange(null);
        if (attempt.Options != null) attempt.Options.MeasuredDimensions = GradedDimensions.Timing;
    }

    public static void Stamp(GradedAttempt attempt, RhythmMatch match, double activeSeconds)
    {
        var score = IZ.Core.Data.Bips.FromFraction(match.Score);
        attempt.Timing = score;
        attempt.Score = score;
        attempt.NotesHit = (uint)match.Hits;
        attempt.NoteCount = (uint)match.Expected;
        attempt.NotesExtra = (uint)match.Extras;
        // For example, 90 active seconds give 1.5 minutes.
        attempt.Minutes = activeSeconds / 60.0;
        foreach (var h in attempt.ScoreHistories)
        {
            h.Timing = score;
            h.Score = score;
            h.NotesHit = attempt.NotesHit;
            h.NoteCount = attempt.NoteCount;
            h.NotesExtra = attempt.NotesExtra;
        }
    }
}
