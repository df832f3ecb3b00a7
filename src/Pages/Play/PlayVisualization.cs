/*
 * Draws a play session and keeps it in step with the grader. A subclass supplies the stage,
 * controls, app flow, results prompt and scrolling. OnSessionBegan stores the grader, matches its
 * pause state and music display to the app's, and subscribes to display changes. Update then runs
 * the grader's visualization each frame and scrolls to the current attempt's beat, and
 * OnSessionEnded unsubscribes and frees the drawing. The engraving calls build shapes with
 * MusicShapeDrawer, and grade events refresh the controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Pausing;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Pages.Play.Engraving;
using Pages.Play.Prompts;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Time;
using UnityEngine;

namespace Pages.Play
{
    /// <summary>
    /// The picture of a play session: it draws what the grader engraves under its stage, runs the
    /// grader's clock every frame while the app is not paused, and hands grades and pauses to the
    /// play controls.
    /// </summary>
    public abstract class PlayVisualization : TuneBehaviour, IGradedEngraver
    {
        protected Grader Grader { get; private set; }

        /// <summary>The music display the session draws in, as the account chose it.</summary>
        protected EngravingVisualization Display { get; private set; }

        /// <summary>
        /// The finished attempt whose results were last shown, so a second call for the same
        /// LastAttempt returns without prompting again.
        /// </summary>
        private GradedAttempt _prompted;

        protected abstract MonoBehaviour Stage { get; }
        protected abstract PlayUI Controls { get; }
        protected abstract AppFlow Flow { get; }
        protected abstract BeginPlayPrompt Prompt { get; }

        protected abstract void ScrollToBeat(long beat);

        // MARK: IEngraver
        public void Prepare(bool debug) { }

        public IEngravedContainer EngraveContainer(EngravingStyle style, string uuid, ZPoint pos, ZSize size,
            IConstrainedBeatSpan range, IEngravedContainer existing, IEngravedContainer parentContainer, GradedObject grade)
        {
            // A parent that is not a MusicRenderer, or none, falls back to the stage, so top-level
            // containers are drawn on it.
            var parent = parentContainer as MusicRenderer ?? Stage;
            return MusicShapeDrawer.Container(parent, style, uuid, pos, size, range, grade);
        }

        public IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName) => MusicShapeDrawer.Glyph(opts, glyphName);

        public IEngravedLine EngraveLine(EngraverOptions opts) => MusicShapeDrawer.Line(opts);

        public IEngravedPath EngravePath(EngraverOptions opts, ZPath path) => MusicShapeDrawer.Path(opts, path);

        public IEngravedText EngraveText(EngraverOptions opts, string text) => MusicShapeDrawer.Text(opts, text);

        public void CloseContainer(IEngravedContainer container, bool done) { }

        public void FinishEngraving() { }

        /// <summary>
        /// The grader lets go of its picture: what it drew goes back to the pools.
        /// </summary>
        void IDisposable.Dispose() => ClearDrawing();

        protected void ClearDrawing()
        {
            // With no stage there are no pools to free.
            if (Stage != null) Stage.FreeAllPools();
        }

        // MARK: IGradedEngraver
        public virtual EngravingOptions PlayLayout(InstrumentType instrument, List<ushort> voices, long beatStart) =>
            Display switch
            {
                EngravingVisualization.SheetMusic => EngravingOptions.ForContinuousPlay(Context, instrument, voices, beatStart, Screen.width),
                EngravingVisualization.FallingKeys => null,
                _ => EngravingOptions.ForPlay(Context, instrument, voices, beatStart),
            };

        public abstract void EngraveExtraNote(ZPoint pos);

        public virtual ZTask OnSessionBegan(Grader grader)
        {
            Grader = grader;
            gameObject.SetActive(true);
            Controls.UpdateGrade(grader);
            Controls.OnPauseState(Flow.PauseState, PauseSource.None, Flow.PauseState);
            // A session begun while the app is paused starts with the grader's clock paused.
            grader.SetPaused(Flow.PauseState.IsPaused(), "app pause state");
            // Display is set before subscribing, so OnMusicDisplayChanged's equality check skips
            // the display already noted.
            Display = Tune.MusicDisplay.Current;
            grader.NoteMusicDisplay(Display);
            Tune.MusicDisplay.Changed += OnMusicDisplayChanged;
            return ZTask.CompletedTask;
        }

        /// <summary>
        /// A display chosen during play: the grader notes it and draws the attempt again in it.
        /// </summary>
        private void OnMusicDisplayChanged()
        {
            var grader = Grader;
            // No session, or an event without a real change, leaves the drawing as it is.
            if (grader == null || Display == Tune.MusicDisplay.Current) return;
            Display = Tune.MusicDisplay.Current;
            grader.NoteMusicDisplay(Display);
            // The old shapes go back to the pools before Relayout draws the attempt again, which
            // restarts at the current attempt's BeatStart.
            ClearDrawing();
            grader.Relayout(() => grader.CurrentAttempt.Options.BeatStart);
        }

        public virtual async ZTask OnAttemptBeginning(Grader grader, GradedAttempt attempt)
        {
            ClearDrawing();
            Controls.UpdateGrade(grader);
            await ShowResults(grader, attempt);
            // The keyboard range spans the pitch of each expected note that is graded; notes with
            // no pitch or with grading skipped are left out.
            Flow.VirtualKeyboard.ShowPieceRange("attempt", attempt.AllMarks.SelectMany(m => m.GradedNotes)
                .Where(n => n.ExpectedNote.Pitch != null && !n.IsGradingSkipped).Select(n => n.ExpectedNote.Pitch).ToArray());
            Flow.VirtualKeyboard.ShowUpcomingRange("attempt");
        }

        /// <summary>
        /// The prompt shows the finished attempt's results and the next step, once an attempt,
        /// and play goes on when it is passed.
        /// </summary>
        private async ZTask ShowResults(Grader grader, GradedAttempt next)
        {
            var finished = grader.LastAttempt;
            // Nothing is shown before the first attempt finishes, or twice for the same one.
            if (finished == null || finished == _prompted) return;
            if (!await Prompt.LoadPrompt(grader, next))
            {
                // A prompt that fails to load is hidden and _prompted stays unset, so a later call
                // for the same attempt tries again.
                Prompt.IsHidden = true;
                return;
            }
            // Marked before awaiting ShowPrompt, so a call that arrives while the prompt is open
            // does not show it again.
            _prompted = finished;
            await Prompt.ShowPrompt(grader);
        }

        public virtual void OnGradeUpdated(Grader grader, IncrementalGrade grade, bool graded) => Controls.UpdateGrade(grader);

        public void JumpToBeat(long beat) => ScrollToBeat(beat);

        public virtual void OnAttemptFinished(Grader grader, GradedAttempt attempt) => Controls.UpdateGrade(grader);

        public virtual void OnAttemptGraded(Grader grader, GradingResult result) => Controls.UpdateGrade(grader);

        public virtual async ZTask OnGoalComplete(Grader grader, GradedAttempt attempt)
        {
            Controls.UpdateGrade(grader);
            await ShowResults(grader, attempt);
        }

        public virtual ZTask OnSessionEnded(Grader grader)
        {
            Tune.MusicDisplay.Changed -= OnMusicDisplayChanged;
            // Only the grader this visualization holds is dropped; ending some other grader leaves
            // the current one in place.
            if (Grader == grader) Grader = null;
            ClearDrawing();
            return ZTask.CompletedTask;
        }

        /// <summary>
        /// The picture keeps no press for itself, so every press goes on to grading.
        /// </summary>
        public virtual bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes) => false;

        protected void OnPauseState(PauseSource state, PauseSource source, PauseSource old)
        {
            Controls.OnPauseState(state, source, old);
            // Between sessions, a pause change only reaches the controls.
            Grader?.SetPaused(state.IsPaused(), "paused by " + source);
        }

        protected virtual void Update()
        {
            var grader = Grader;
            if (grader == null) return;
            // The grader's visualization is told every frame whether the app is running, not only
            // when the pause state changes.
            grader.UpdateVisualization(!Flow.PauseState.IsPaused());
            var attempt = grader.CurrentAttempt;
            // Scrolls each frame to the timer's current beat, paused or not, and only while an
            // attempt is current.
            if (attempt != null) ScrollToBeat(attempt.Timer.CurrentBeat);
        }
    }
}
