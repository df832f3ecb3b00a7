/*
 * Grades ear-training answers against their targets and turns the results into feedback text, a
 * first-answer accuracy, a stage pass check and scores on a graded attempt. Grade looks up each
 * answer's target by Id. An answer counts as first-correct only when it was not assisted and the
 * target matches its first spelling. Preview wraps a single spelling in a one-answer response and
 * runs it through Grade. ApplyToAttempt writes the feedback back onto the attempt's measures, so
 * the feedback's target Ids must come from the same targets list it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// Immutable result for one answered target; NoteName is null when the target has no written
    /// note.
    /// </summary>
    public sealed class EarTrainingFeedback
    {
        public string TargetId { get; }
        public bool FirstCorrect { get; }
        public bool Assisted { get; }
        public string Expected { get; }
        public string Given { get; }
        public string Explanation { get; }
        public string NoteName { get; }
        public EarTrainingFeedback(string targetId, bool firstCorrect, bool assisted, string expected, string given, string explanation, string noteName)
        {
            TargetId = targetId; FirstCorrect = firstCorrect; Assisted = assisted; Expected = expected; Given = given; Explanation = explanation; NoteName = noteName;
        }
    }

    public static class EarTrainingEvaluator
    {
        /// <summary>
        /// Builds one feedback per answer, in answer order. ToDictionary throws if two targets
        /// share an Id, and an answer naming an Id not among the targets throws ArgumentException,
        /// so no partial list is returned.
        /// </summary>
        public static List<EarTrainingFeedback> Grade(IReadOnlyList<EarTrainingTarget> targets, ExerciseResponse response)
        {
            var byId = targets.ToDictionary(t => t.Id, t => t);
            var result = new List<EarTrainingFeedback>(response.Answers.Count);
            foreach (var a in response.Answers)
            {
                if (!byId.TryGetValue(a.TargetId, out var target)) throw new ArgumentException("Evaluator received an unknown target");
                bool assisted=a.Assisted;
                // An assisted answer never counts as first-correct, even when its spelling
                // matches.
                bool first = !assisted && target.Matches(a.FirstSpelling);
                string explanation = Explanation(target, a.FirstSpelling, first, assisted);
                result.Add(new EarTrainingFeedback(target.Id, first, assisted, target.Expected, a.FirstSpelling, explanation, target.Note.HasValue ? NoteProperNames.ToNoteString(target.Note.Value) : null));
            }
            return result;
        }
        /// <summary>
        /// Grades a single spelling outside any recorded round; the attempt Id and timing in the
        /// built response are fixed values that Grade does not read.
        /// </summary>
        public static EarTrainingFeedback Preview(EarTrainingTarget target, string spelling, bool assisted=false)
        {
            var response=new ExerciseResponse{Kind=ExerciseKind.EarTraining,ClientAttemptId="preview",ActiveSeconds=1,Answers=new List<ExerciseAnswer>{new ExerciseAnswer{TargetId=target.Id,FirstSpelling=spelling,FirstAnswerAtSeconds=0,Assisted=assisted}}};
            return Grade(new[] { target }, response)[0];
        }
        /// <summary>
        /// Share of entries that were first-correct, 0 for an empty list; 7 right out of 10 gives
        /// .7.
        /// </summary>
        public static double FirstAnswerAccuracy(IReadOnlyList<EarTrainingFeedback> feedback) =>
            feedback.Count == 0 ? 0 : (double)feedback.Count(f => f.FirstCorrect) / feedback.Count;
        /// <summary>
        /// Passes at 90% or better: 9 of 10 first-correct gives .9 and clears, 8 of 10 does not; an
        /// empty list gives 0 and never clears.
        /// </summary>
        public static bool ClearsStage(IReadOnlyList<EarTrainingFeedback> feedback) => FirstAnswerAccuracy(feedback) >= .9;

        /// <summary>Projects target-level ear answers onto the measured note graph.</summary>
        public static void ApplyToAttempt(GradedAttempt attempt, IReadOnlyList<EarTrainingTarget> targets, IReadOnlyList<EarTrainingFeedback> feedback, double activeSeconds)
        {
            // A mark can carry several targets, so targets are grouped by MarkId; ToDictionary
            // over feedback throws if two entries share a TargetId.
            var targetsByMark = targets.ToLookup(t => t.MarkId);
            var resultByTarget = feedback.ToDictionary(f => f.TargetId, f => f);
            var ownedMarkIds = new HashSet<string>(targets.Select(t => t.MarkId));
            foreach (GradedStaff staff in attempt.Staves)
                foreach (GradedMeasure measure in staff.GradedMeasures)
                    foreach (GradedMark mark in measure.GradedMarks)
                    {
                        string markId = mark.ExpectedMark.Id.ToString();
                        // Marks that no target covers are zeroed, so they add nothing to the
                        // rollup.
                        if (!ownedMarkIds.Contains(markId))
                        {
                            foreach (GradedNote note in mark.GradedNotes)
                            { note.NoteCount=0; note.NotesHit=0; note.Accuracy=0; note.Timing=0; note.Dynamics=0; note.Points=0; }
                            continue;
                        }
                        // A mark scores when any of its targets was answered right first time and
                        // unassisted; a target with no feedback counts as missed.
                        bool first = targetsByMark[markId].Any(t =>
                            resultByTarget.TryGetValue(t.Id, out var result) && result.FirstCorrect && !result.Assisted);
                        foreach (GradedNote note in mark.GradedNotes)
                        {
                            // Each note of an owned mark becomes one all-or-nothing note: accuracy
                            // 10000 and one point when hit, 0 otherwise. Timing and dynamics are
                            // zeroed because an ear answer does not measure them.
                            note.NoteCount = 1;
                            note.NotesHit = first ? 1u : 0u;
                            note.Accuracy = first ? (short)10000 : (short)0;
                            note.Timing = 0; note.Dynamics = 0; note.Points = first ? 1u : 0u;
                        }
                    }
            // The rollup runs only after every note is rewritten, so the totals reflect the ear
            // scores rather than the earlier values.
            attempt.RollupRange(null);
            attempt.Minutes = activeSeconds / 60d;
            // Declares accuracy as the only measured dimension, matching the zeroed timing and
            // dynamics.
            if (attempt.Options != null) attempt.Options.MeasuredDimensions = GradedDimensions.Accuracy;
        }

        /// <summary>
        /// A chord target reads as its expected value plus " triad", any other as "degree" with its
        /// value and degree name; ", written" and the note follow when a note exists. A reveal
        /// takes priority over right or wrong wording, and a null given answer shows as "blank".
        /// </summary>
        static string Explanation(EarTrainingTarget target,string given,bool first,bool assisted)
        {
            string answer = target.Kind == EarTrainingTargetKind.ChordQuality ? target.Expected + " triad" : "degree " + target.Expected + " (" + target.DegreeName + ")";
            string name = target.Note.HasValue ? answer + ", written " + NoteProperNames.ToNoteString(target.Note.Value) : answer;
            if (assisted) return "Revealed: that was " + name + ".";
            return first ? "Right — " + name + "." : "That was " + (given ?? "blank") + " — the sound is " + name + ".";
        }
    }
}
