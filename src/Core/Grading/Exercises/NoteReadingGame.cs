using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One note-reading round: an unscored worked example on the first target, then every prepared
    /// target in turn, each with a first answer and at most one correction.
    /// </summary>
    public sealed class NoteReadingGame
    {
        public static readonly IReadOnlyList<string> Letters = new[] { "C", "D", "E", "F", "G", "A", "B" };

        /// <summary>Natural, sharp and flat, as they are appended to a letter.</summary>
        public static readonly IReadOnlyList<string> Accidentals = new[] { "", "#", "b" };

        public ExercisePreparation Preparation { get; }
        public IReadOnlyList<NoteReadingTarget> Targets { get; }
        public int Index { get; private set; }
        public bool ShowingExample { get; private set; }
        public bool RoundComplete => !ShowingExample && Answers.Count >= Targets.Count && !Pending;
        public List<ExerciseAnswer> Answers { get; } = new List<ExerciseAnswer>();
        public List<NoteReadingFeedback> Feedback { get; } = new List<NoteReadingFeedback>();
        public DateTime StartedAt { get; }
        public double PausedSeconds { get; set; }

        public NoteReadingGame(ExercisePreparation preparation, IReadOnlyList<NoteReadingTarget> targets, bool example = true)
        {
            Preparation = preparation;
            Targets = targets;
            ShowingExample = example && targets.Count > 0;
            StartedAt = DateTime.UtcNow;
        }

        /// <summary>
        /// Index is clamped to the last target; this throws when there are no targets.
        /// </summary>
        public NoteReadingTarget Current => Targets[Math.Min(Index, Targets.Count - 1)];

        /// <summary>
        /// The current target was answered wrong first and waits for its correction.
        /// </summary>
        bool Pending => Answers.Count > 0 && Answers[^1].TargetId == Current.Id && Answers[^1].CorrectedSpelling == null
            && !Feedback[^1].FirstCorrect && !Feedback[^1].Assisted;

        public IReadOnlyList<string> LetterButtons => Letters;

        public IReadOnlyList<string> AccidentalButtons => Accidentals;

        /// <summary>
        /// Every chord spelling the round asks for, so that a chord target is told apart from the
        /// others rather than picked as the only choice.
        /// </summary>
        public IEnumerable<string> ChordButtons => Targets
            .Where(t => t.Kind != NoteReadingTargetKind.PitchSpelling)
            .Select(t => t.ExpectedSpelling)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(s => s, StringComparer.Ordinal);

        public static string CombineSpelling(string letter, string accidental) => letter + (accidental ?? "");

        public static string ButtonName(string choice) =>
            "answer-" + NoteReadingTarget.Normalize(choice).Replace("#", "-sharp").Replace(' ', '-');

        public static string AccidentalButtonName(string accidental) =>
            "accidental-" + (string.IsNullOrEmpty(accidental) ? "natural" : accidental == "#" ? "sharp" : "flat");

        /// <summary>
        /// Grades one answer on the current target. The worked example is graded for display only;
        /// a scored target keeps its first answer, and moves on after a right first answer or a
        /// correction, right or not.
        /// </summary>
        public NoteReadingFeedback Answer(string spelling)
        {
            if (RoundComplete) return null;
            var target = Current;
            var right = target.Matches(spelling);
            var enharmonic = target.IsEnharmonicOf(spelling);
            if (ShowingExample)
            {
                ShowingExample = false;
                return new NoteReadingFeedback(target.Id, right, false, enharmonic,
                    "Example: " + Explain(target, spelling, right, enharmonic, true));
            }
            var answer = Answers.FirstOrDefault(a => a.TargetId == target.Id);
            NoteReadingFeedback feedback;
            if (answer == null)
            {
                answer = new ExerciseAnswer { TargetId = target.Id, FirstSpelling = spelling, FirstAnswerAtSeconds = ActiveSeconds() };
                feedback = new NoteReadingFeedback(target.Id, right, false, enharmonic,
                    Explain(target, spelling, right, enharmonic, false));
                Answers.Add(answer);
                Feedback.Add(feedback);
            }
            else
            {
                answer.CorrectedSpelling = spelling;
                feedback = new NoteReadingFeedback(target.Id, false, false, enharmonic,
                    Explain(target, spelling, right, enharmonic, true));
            }
            if (right || answer.CorrectedSpelling != null) Advance();
            return feedback;
        }

        /// <summary>
        /// Never moves past the last target; completion comes from Answers.Count instead.
        /// </summary>
        public void Advance()
        {
            if (Index < Targets.Count - 1) Index++;
        }

        /// <summary>
        /// Floored at 1 ms so answer times and the response duration stay positive.
        /// </summary>
        public double ActiveSeconds() => Math.Max(.001, (DateTime.UtcNow - StartedAt).TotalSeconds - PausedSeconds);

        public ExerciseResponse ToResponse(string clientAttemptId) => new ExerciseResponse
        {
            Kind = Preparation.Kind == default(ExerciseKind) ? ExerciseKind.NoteReading : Preparation.Kind,
            ClientAttemptId = clientAttemptId,
            ActiveSeconds = ActiveSeconds(),
            Answers = Answers.ToList(),
        };

        static string Explain(NoteReadingTarget target, string given, bool right, bool enharmonic, bool final)
        {
            var expected = target.Kind == NoteReadingTargetKind.PitchSpelling && target.Note.HasValue
                ? NoteReadingTarget.PitchSpelling(target.Note.Value)
                : target.ExpectedSpelling;
            var where = string.IsNullOrEmpty(target.StaffLocation) ? "" : ", on the " + target.StaffLocation;
            if (right) return "Right — " + expected + where + ".";
            if (enharmonic)
                return given + " sounds the same, but this note is written " + expected + where + ".";
            return final
                ? "That was " + expected + where + "."
                : "Not " + (string.IsNullOrWhiteSpace(given) ? "blank" : given) + " — try once more.";
        }
    }
}
