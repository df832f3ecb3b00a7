/*
 * Runs one round of ear-training questions, holding the current target, whether it has been heard,
 * and the answers and feedback recorded so far. The caller plays the sound and reports the outcome
 * with MarkHeard, then calls Answer or Reveal. Both grade through EarTrainingEvaluator.Preview,
 * record only the first answer per target, and move on once the question is settled. Moving on
 * clears the heard flag, so the next target must be played first. An optional example question
 * comes first and is graded but never recorded; ToResponse packages the recorded answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Chords;

namespace Veldetro.Core.Grading.Exercises
{
    public sealed class EarTrainingGame
    {
        public ExercisePreparation Preparation { get; }
        public IReadOnlyList<EarTrainingTarget> Targets { get; }
        public int Index { get; private set; }
        public bool ShowingExample { get; private set; }
        /// <summary>
        /// The round ends once every target has a recorded answer and the example is done, not when
        /// Index reaches the end, because Index stops at the last target.
        /// </summary>
        public bool RoundComplete => !ShowingExample && Answers.Count >= Targets.Count;
        public List<ExerciseAnswer> Answers { get; } = new List<ExerciseAnswer>();
        public List<EarTrainingFeedback> Feedback { get; } = new List<EarTrainingFeedback>();
        public DateTime StartedAt { get; }
        public double PausedSeconds { get; set; }
        public bool HeardCurrent { get; private set; }
        public string PlaybackError { get; private set; }

        public EarTrainingGame(ExercisePreparation preparation, IReadOnlyList<EarTrainingTarget> targets, bool example=true)
        {
            // An empty target list never shows an example.
            Preparation=preparation; Targets=targets; ShowingExample=example && targets.Count>0; StartedAt=DateTime.UtcNow; Index=0;
        }
        /// <summary>
        /// Index is held at the last target, so Current stays on it once Advance stops moving.
        /// </summary>
        public EarTrainingTarget Current => Targets[Math.Min(Index, Targets.Count - 1)];
        /// <summary>Answer buttons built from the current target's choices.</summary>
        public IReadOnlyList<string> Buttons
        {
            get
            {
                var target=Current;
                if (target.Kind == EarTrainingTargetKind.ChordQuality) return target.Choices;
                // Integer choices get their degree name appended, so "5" becomes "5 — " plus the
                // name for degree 5 in the key's mode; other choices pass through unchanged.
                return target.Choices.Select(c => int.TryParse(c,out var degree) ? degree + " — " + EarTrainingTarget.NameForDegree(degree,target.Key.Mode) : c).ToList();
            }
        }
        /// <summary>
        /// Undoes the Buttons label by cutting at the first " — ", so both a label and a raw choice
        /// give the bare value.
        /// </summary>
        public string ChoiceValue(string button)
        {
            int dash=button.IndexOf(" — ",StringComparison.Ordinal);
            return dash<0 ? button : button.Substring(0,dash);
        }
        /// <summary>
        /// A successful playback clears any earlier error; a failed one keeps the error for the
        /// not-yet-heard message.
        /// </summary>
        public void MarkHeard(bool ok, string error=null) { HeardCurrent=ok; PlaybackError=ok ? null : error; }

        public EarTrainingFeedback Answer(string choice)
        {
            // Returns null once the round is over, so callers must check for it.
            if (RoundComplete) return null;
            // A choice cannot grade itself: the student must have heard this
            // target first.
            if (!HeardCurrent) return new EarTrainingFeedback(Current.Id,false,false,Current.Expected,null,PlaybackError ?? "Hear the note before you answer.",Current.Note.HasValue ? NoteProperNames.ToNoteString(Current.Note.Value) : null);
            EarTrainingTarget target=Current;
            string spelling=ChoiceValue(choice);
            EarTrainingFeedback feedback=EarTrainingEvaluator.Preview(target,spelling);
            // The example is graded for display only: nothing is recorded, the index stays put,
            // and the target must be heard again.
            if(ShowingExample){ ShowingExample=false; HeardCurrent=false; return feedback; }
            var answer=Answers.FirstOrDefault(a=>a.TargetId==target.Id);
            // Only the first answer per target is stored as FirstSpelling and adds a feedback
            // entry; any later answer only overwrites CorrectedSpelling.
            if(answer==null){
                answer=new ExerciseAnswer{TargetId=target.Id,FirstSpelling=spelling,FirstAnswerAtSeconds=ActiveSeconds()};
                Answers.Add(answer); Feedback.Add(feedback);
            } else {
                answer.CorrectedSpelling=spelling;
            }
            // A target is settled by a right first answer or by any second try, right or wrong; a
            // wrong first answer stays on the same target.
            if(feedback.FirstCorrect || answer.CorrectedSpelling!=null){ HeardCurrent=false; Advance(); }
            return feedback;
        }
        public EarTrainingFeedback Reveal()
        {
            EarTrainingTarget target=Current; EarTrainingFeedback f=EarTrainingEvaluator.Preview(target,target.Expected,true);
            if(ShowingExample){ ShowingExample=false; HeardCurrent=false; return f; }
            // After the round, a reveal still shows the answer but records nothing.
            if(RoundComplete) return f;
            var answer=Answers.FirstOrDefault(a=>a.TargetId==target.Id);
            if(answer==null){
                // Revealing before any answer stores the expected spelling as the first answer,
                // marked assisted, which Grade never counts as first-correct.
                answer=new ExerciseAnswer{TargetId=target.Id,FirstSpelling=target.Expected,FirstAnswerAtSeconds=ActiveSeconds(),Assisted=true};
                Answers.Add(answer); Feedback.Add(f);
            } else { answer.Assisted=true; answer.CorrectedSpelling=target.Expected; }
            HeardCurrent=false; Advance(); return f;
        }
        /// <summary>
        /// Stops at the last target rather than running past it.
        /// </summary>
        public void Advance() { if(Index<Targets.Count-1) Index++; }
        /// <summary>
        /// Subtracts paused time and floors the result at .001 s, so elapsed time is never zero or
        /// negative.
        /// </summary>
        public double ActiveSeconds()=>Math.Max(.001,(DateTime.UtcNow-StartedAt).TotalSeconds-PausedSeconds);
        /// <summary>
        /// A default Kind in the preparation falls back to EarTraining; Answers is copied into a
        /// new list, but the answer objects are shared.
        /// </summary>
        public ExerciseResponse ToResponse(string clientAttemptId)=>new ExerciseResponse{Kind=Preparation.Kind==default(ExerciseKind)?ExerciseKind.EarTraining:Preparation.Kind,ClientAttemptId=clientAttemptId,ActiveSeconds=ActiveSeconds(),Answers=Answers.ToList()};
        public string RelatedPianoPath=>"exercises/scales";
    }
}
