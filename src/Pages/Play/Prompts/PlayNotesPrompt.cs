/*
 * Lights hint notes on the virtual keyboard from the grader's current attempt and never consumes
 * key presses. In improvisation it shows the safe notes of the current and next bars; otherwise it
 * shows the expected pitches of every pending mark. HidePrompt clears the hints.
 */
using Lib.Behaviours;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;

namespace Pages.Play.Prompts
{
    /// <summary>
    /// A hint prompt. Presentation only: it lights the virtual keyboard's hint
    /// notes from the grader's current attempt.
    /// </summary>
    public class PlayNotesPrompt : TuneBehaviour, IPlayPrompt
    {
        public string ScreenName => "Hint";

        /// <summary>
        /// Always false, so this prompt never handles a note press.
        /// </summary>
        public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes) => false;

        public Task ShowPrompt(Grader grader)
        {
            GradedAttempt attempt = grader.CurrentAttempt;
            if (attempt.Options.IsImprov)
            {
                // In improvisation the hint is the notes of the current bar
                // and of the next one.
                int bar = BarNumber(attempt);
                Tune.AppFlow.VirtualKeyboard.ShowImprovHintNotes(
                    attempt.Timer.CurrentKeySignature,
                    attempt.GetSafeNotes(bar).ToArray(),
                    attempt.GetSafeNotes(bar + 1).ToArray());
                return Task.CompletedTask;
            }
            IncrementalGrade grade = attempt.LastGrade;
            // All pending marks are flattened into one array of expected pitches.
            Tune.AppFlow.VirtualKeyboard.ShowHintNotes(
                grade.Attempt.Timer.CurrentKeySignature,
                grade.Attempt.Timer.PendingMarks.Values.SelectMany(n => n).Select(n => n.ExpectedNote.Pitch).ToArray());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gives a zero-based bar from the current beat, using the measure length of the first
        /// tempo. Example: with a 4-beat measure, beat 9 gives 9 / 4 = 2, the third bar. A negative
        /// beat counts as bar 0, and so does a measure length that is not positive.
        /// </summary>
        private static int BarNumber(GradedAttempt attempt)
        {
            long beatsPerMeasure = attempt.ExpectedScorePart
                .GetTempo(0)
                .MeasureBeatDuration;
            if (beatsPerMeasure <= 0) return 0;
            long beat = attempt.Timer.CurrentBeat;
            if (beat < 0) beat = 0;
            return (int)(beat / beatsPerMeasure);
        }

        public void HidePrompt() => Tune.AppFlow.VirtualKeyboard.ClearHintNotes();
    }
}
