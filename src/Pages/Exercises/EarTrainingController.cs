/*
 * Runs an ear-training round on the exercises screen and shows progress out of 12. The constructor
 * builds a UI Toolkit readout, answer buttons and controls. StartRound asks the grading API to
 * begin a practice session and then prepare a seeded score session, and turns the result into an
 * EarTrainingGame. PlayCues plays key cadences and target notes through the prompt synth, and any
 * new play, restart or hide first cancels the shared CancellationTokenSource. Answers and reveals
 * go to the game, which decides when the round is complete, and Finish then posts the response
 * under the session id and client attempt id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Audio.Synths;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Lib.Behaviours;
using Serilog;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using static Veldetro.Core.TuneLib;
using Veldetro.Core.Users;
using UnityEngine.UIElements;

namespace Pages.Exercises
{
    public class EarTrainingController : ExercisesScreenSubPageController<SongExercisesPage>
    {
        /// <summary>
        /// Root width below which the root gets the ear-training-narrow class: a 600-wide root gets
        /// it, a 720-wide root does not.
        /// </summary>
        private const float StackControlsBelowWidth = 720;
        private readonly Label _prompt;
        private readonly Label _feedback;
        private readonly Label _score;
        private readonly Label _correct;
        private readonly VisualElement _buttons;
        private readonly Button _start;
        private readonly Button _replay;
        private readonly Button _hearKey;
        private readonly Button _reveal;
        private readonly Button _retryAudio;
        private EarTrainingGame? _game;
        private string? _status;
        /// <summary>
        /// Set while PrepareRound's two server requests are pending, so StartRound cannot re-enter;
        /// RenderIdle also reads it to keep Start disabled.
        /// </summary>
        private bool _busy;
        private string? _sessionId;
        /// <summary>
        /// Regenerated for every prepared round, so each GradeFinish carries a fresh id, sent both
        /// inside the response and as its own argument.
        /// </summary>
        private string _clientAttemptId;
        /// <summary>
        /// Token source for the playback in progress; PlayCues replaces it and CancelPlayback
        /// cancels, disposes and clears it.
        /// </summary>
        private CancellationTokenSource? _playCts;
        /// <summary>
        /// _launchQuery is the latest query from ApplyLaunch, and _startedQuery is the query the
        /// current state was built for; OnBecameVisible resets the round when they differ.
        /// </summary>
        private string? _launchQuery;
        private string? _startedQuery;
        /// <summary>
        /// Kind of the last playback failure; the next heard playback logs it as recovered, and
        /// preparing a round clears it.
        /// </summary>
        private string? _recovering;

        public SongStub? ItemData { get; set; }

        public EarTrainingController(ExercisesScreen screen, VisualElement root)
            : base(screen, root)
        {
            // Gives the non-nullable field a value before any round exists; PrepareRound replaces
            // it before any Finish can post.
            _clientAttemptId = Guid.NewGuid().ToString("N");
            _prompt = new Label("Which degree?") { name = "earPrompt" };
            _feedback = new Label("Press Start") { name = "earFeedback" };
            _score = new Label("") { name = "earScore" };
            _correct = new Label($"{0} first-answer correct") { name = "earCorrect" };
            _buttons = new VisualElement { name = "earButtons" };
            _start = new Button { text = "START", name = "earStart" };
            // Restart cancels playback before starting; Forget runs the task without the click
            // handler awaiting it.
            _start.clicked += () => Restart().Forget();
            _buttons.style.flexDirection = FlexDirection.Row;
            _buttons.style.flexWrap = Wrap.Wrap;
            _replay = new Button { text = "REPLAY", name = "earReplay" };
            _replay.clicked += () => ReplayTarget().Forget();
            _hearKey = new Button { text = "HEAR THE KEY", name = "earHearKey" };
            _hearKey.clicked += () => HearKey().Forget();
            _reveal = new Button { text = "SHOW THE ANSWER", name = "earReveal" };
            _reveal.clicked += OnReveal;
            var controls = new VisualElement { name = "earControls" };
            controls.style.flexDirection = FlexDirection.Row;
            controls.style.flexWrap = Wrap.Wrap;
            controls.Add(_start);
            controls.Add(_replay);
            controls.Add(_hearKey);
            controls.Add(_reveal);
            _retryAudio = new Button { text = "RETRY AUDIO", name = "earRetryAudio" };
            _retryAudio.clicked += () => RetryAudio().Forget();
            // Hidden until RenderPrompt sees a playback error.
            _retryAudio.style.display = DisplayStyle.None;
            var readout = new VisualElement { name = "earReadout" };
            readout.Add(_prompt);
            readout.Add(_score);
            readout.Add(_correct);
            readout.Add(_feedback);
            // The order of these Add calls sets the vertical order: readout, answer buttons,
            // controls, then retry.
            Root.Add(readout);
            Root.Add(_buttons);
            Root.Add(controls);
            Root.Add(_retryAudio);
            ComposePortable(ExerciseDefinition.EarTraining);
            // Unregistered in Dispose.
            Root.RegisterCallback<GeometryChangedEvent>(OnGeometry);
            RenderIdle();
        }

        private void OnGeometry(GeometryChangedEvent evt)
        {
            // Skips zero widths and changes that leave the width unchanged, so the class toggles
            // only on a real width change.
            if (evt.newRect.width <= 0 || evt.newRect.width == evt.oldRect.width) return;
            Root.EnableInClassList("ear-training-narrow", evt.newRect.width < StackControlsBelowWidth);
        }

        public override void Dispose()
        {
            Root.UnregisterCallback<GeometryChangedEvent>(OnGeometry);
            base.Dispose();
        }

        public void ApplyLaunch(string? query)
        {
            _launchQuery = query;
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            // A query equal to the one already started keeps the current round and its progress.
            // Both start as null, so a first show without ApplyLaunch keeps the idle state.
            if (_startedQuery == _launchQuery) return;
            CancelPlayback();
            _startedQuery = _launchQuery;
            _game = null;
            _sessionId = null;
            _status = null;
            RenderIdle();
        }

        protected override void OnBecameHidden()
        {
            CancelPlayback();
            base.OnBecameHidden();
        }

        private void RenderIdle()
        {
            _prompt.style.display = DisplayStyle.None;
            _score.text = "0 / " + 12;
            _correct.text = "0 first-answer correct";
            _feedback.text = "Press Start";
            _retryAudio.style.display = DisplayStyle.None;
            _buttons.Clear();
            _start.text = "START";
            // If a prepare is still in flight, Start stays disabled.
            _start.SetEnabled(!_busy);
            _replay.SetEnabled(false);
            _hearKey.SetEnabled(false);
            _reveal.SetEnabled(false);
        }

        private static int s_roundsPrepared;

        private async UniTask StartRound()
        {
            // A second click while preparing returns here; Restart has already cancelled playback
            // by then.
            if (_busy) return;
            _busy = true;
            _start.SetEnabled(false);
            try
            {
                await PrepareRound();
            }
            finally
            {
                _busy = false;
                _start.SetEnabled(true);
            }
            // Playback starts after _busy is cleared, so Start can be pressed again during the
            // cadence.
            await PlayCadenceAndTarget();
        }

        private async UniTask PrepareRound()
        {
            // Records the query this round came from, so OnBecameVisible will not reset it.
            _startedQuery = _launchQuery;
            _status = null;
            // Without ItemData, falls back to the first seeded ear-training song; First throws if
            // the song, score or part lists are empty.
            var song = ItemData ?? ExercisesSeed.EarTraining.Songs.First();
            var score = song.Scores.First().Data;
            var part = score.Parts.First();
            // The two requests must run in order because GradePrepare needs practice.Id.
            var practice = await ZContexts.BeginRequest<GradeMutations>(Context)
                .PracticeSessionBegin(new PracticeBeginArgs
                {
                    Context = Context,
                    InstrumentType = InstrumentType.Piano,
                }).Execute();
            // A seed parsed from the launch query is used when present; otherwise a random one
            // from 1 up to int.MaxValue - 1. The same query therefore passes the same seed to
            // GradePrepare and to BuildPreparation.
            var seed = ExercisePreparation.ParseSeed(_launchQuery) ?? new Random().Next(1, int.MaxValue);
            var scoreSession = await ZContexts.BeginRequest<GradeMutations>(Context)
                .GradePrepare(new GradePrepareArgs
                {
                    Context = Context,
                    PracticeSessionId = practice.Id,
                    ScoreId = score.Id,
                    ScorePartId = part.Id,
                    ExerciseKind = ExerciseKind.EarTraining,
                    ExerciseSeed = seed,
                    StageId = "tonic-triad",
                }).Execute();
            _sessionId = scoreSession.Id;
            _clientAttemptId = Guid.NewGuid().ToString("N");
            // Prefers the server's preparation; when it is null, builds one locally with the same
            // seed, the "tonic-triad" stage and the TotalBeginner level.
            var preparation = scoreSession.ExercisePreparation
                ?? ExerciseFinish.BuildPreparation(
                    part,
                    ExerciseKind.EarTraining,
                    seed,
                    "tonic-triad",
                    SkillLevel.TotalBeginner);
            // Notes collected from the part are matched to the preparation's target ids to give
            // the round's targets.
            var targets = EarTrainingRound.ResolvePrepared(EarTrainingRound.Collect(part), preparation.TargetIds);
            _game = new EarTrainingGame(preparation, targets, true);
            _recovering = null;
            // The pre-increment makes the first logged round 1; the counter is static, so it runs
            // across controller instances.
            ZContexts.Information(Log, "[EAR] round {round} prepared seed {seed}", ++s_roundsPrepared, seed);
            RenderPrompt();
        }

        private void RenderPrompt()
        {
            if (_game == null) return;
            _prompt.style.display = DisplayStyle.Flex;
            // Three headings: the worked example, the first scored item (no answers yet), and
            // every later item.
            _prompt.text = _game.ShowingExample ? "Worked example — not scored"
                : _game.Answers.Count == 0 ? "Example complete — first scored sound" : "Which degree?";
            // Feedback precedence: playback error, then the last answer's explanation, then a
            // default for example or scored mode.
            _feedback.text = _game.PlaybackError
                ?? _status
                ?? (_game.ShowingExample ? "Example — hear the key, then the note" : "Which degree?");
            // Only a playback failure gets a retry button.
            _retryAudio.style.display = _game.PlaybackError != null ? DisplayStyle.Flex : DisplayStyle.None;
            _score.text = _game.Answers.Count + " / " + 12;
            _correct.text = CorrectCount + " first-answer correct";
            _start.text = "RESTART";
            _replay.SetEnabled(true);
            _hearKey.SetEnabled(true);
            _reveal.SetEnabled(true);
            _buttons.Clear();
            // Answer buttons are rebuilt on every render. Each is named "answer-" plus its
            // ChoiceValue, and the lambda captures a per-iteration copy of the choice.
            foreach (var choice in _game.Buttons)
            {
                var value = _game.ChoiceValue(choice);
                var button = new Button { text = choice.ToUpperInvariant(), name = "answer-" + value };
                var captured = choice;
                button.clicked += () => OnAnswer(captured);
                button.style.minWidth = 44;
                button.style.minHeight = 44;
                button.style.marginRight = 8;
                button.style.marginBottom = 8;
                // Answers stay disabled until the game reports that the current target was heard.
                button.SetEnabled(_game.HeardCurrent);
                _buttons.Add(button);
            }
        }

        private void OnAnswer(string choice)
        {
            // Clicks after completion are ignored.
            if (_game == null || _game.RoundComplete) return;
            var result = _game.Answer(choice);
            // A null result leaves the screen unchanged.
            if (result == null) return;
            _status = result.Explanation;
            _feedback.text = result.Explanation;
            if (_game.RoundComplete)
                Finish().Forget();
            else
            {
                RenderPrompt();
                // Plays automatically only when the game reports the current item as not yet
                // heard.
                if (!_game.HeardCurrent) PlayCadenceAndTarget().Forget();
            }
        }

        private void OnReveal()
        {
            if (_game == null || _game.RoundComplete) return;
            var result = _game.Reveal();
            _status = result.Explanation;
            _feedback.text = result.Explanation;
            if (_game.RoundComplete)
                Finish().Forget();
            else
            {
                RenderPrompt();
                // Unlike OnAnswer, a reveal always replays the cadence and target.
                PlayCadenceAndTarget().Forget();
            }
        }

        /// <summary>
        /// Counts feedback entries whose first answer was correct; 0 when no game exists.
        /// </summary>
        private int CorrectCount => _game?.Feedback.Count(f => f.FirstCorrect) ?? 0;

        private UniTask Restart()
        {
            CancelPlayback();
            return StartRound();
        }

        private UniTask RetryAudio()
        {
            // Without a prepared round there is nothing to replay, so start one.
            return _game != null ? PlayCadenceAndTarget() : StartRound();
        }

        private UniTask ReplayTarget()
        {
            // Passes heard = true, so replaying the target alone can unlock answers; HearKey
            // passes false.
            return _game == null ? UniTask.CompletedTask
                : PlayCues(EarTrainingPlayback.Target(_game.Current), true);
        }

        private UniTask HearKey()
        {
            return _game == null ? UniTask.CompletedTask
                : PlayCues(EarTrainingPlayback.Cadence(_game.Current.Key, _game.Current.Octave), false);
        }

        private UniTask PlayCadenceAndTarget()
        {
            return _game == null ? UniTask.CompletedTask
                : PlayCues(EarTrainingPlayback.CadenceThenTarget(_game.Current), true);
        }

        private async UniTask PlayCues(IReadOnlyList<EarTrainingCue> cues, bool heard)
        {
            if (_game == null) return;
            CancelPlayback();
            _playCts = new CancellationTokenSource();
            var ct = _playCts.Token;
            // The soundfont latch is consumed first. When it fires, or no prompt synth exists, the
            // round takes the failure path instead of playing.
            var prompt = PlaybackFaultLatch.TryConsume(RemoteControlLink.FaultChoices.Soundfont) ? null : Tune.AudioVideo.Prompt;
            if (prompt == null)
            {
                // Marking as not heard with a message sets the playback error that RenderPrompt
                // shows along with the retry button.
                _game.MarkHeard(false, "Piano sound is still loading. Retry.");
                TuneAnalytics.Emit("playback_failed", new PlaybackParams { Failure = "soundfont_load" });
                RenderPrompt();
                PlaybackFailed("soundfont");
                return;
            }
            // Silences held notes and resets MIDI output before new cues are scheduled.
            prompt.ReleaseAll();
            Tune.AudioVideo.Midi.ResetOutput();
            try
            {
                // A consumed suspend latch throws into the general catch below, the same route as
                // a real playback failure.
                if (PlaybackFaultLatch.TryConsume(RemoteControlLink.FaultChoices.Suspend))
                    throw new System.InvalidOperationException("injected audio suspend");
                // All cues start at once, and each waits its own StartSeconds, so a cue at 1.5
                // sounds 1.5 s after a cue at 0. WhenAll ends when the last cue ends.
                await UniTask.WhenAll(cues.Select(cue => PlayOne(prompt, cue, ct)));
                // A playback cancelled by a newer one neither marks heard nor re-renders.
                if (!ct.IsCancellationRequested)
                {
                    // HearKey passes false, and the OR keeps it from clearing an earlier heard
                    // state.
                    _game.MarkHeard(heard || _game.HeardCurrent);
                    if (heard) TuneAnalytics.Current?.CtaPromptPresented("ear_training");
                    RenderPrompt();
                    if (heard) Heard();
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation only silences the synth; it raises no error.
                prompt.ReleaseAll();
                Tune.AudioVideo.Midi.ResetOutput();
            }
            catch (Exception)
            {
                _game.MarkHeard(false, "Sound did not start. Retry.");
                TuneAnalytics.Emit("playback_failed", new PlaybackParams { Failure = "audio_suspend" });
                RenderPrompt();
                PlaybackFailed("suspend");
            }
        }

        /// <summary>
        /// Shows "example" during the worked example, otherwise a 1-based prompt number capped at
        /// 12, so 12 answers still read "prompt 12 of 12".
        /// </summary>
        private string Position => _game == null ? "none"
            : !_game.ShowingExample ? $"prompt {Math.Min(_game.Answers.Count + 1, 12)} of {12}" : "example";

        private void PlaybackFailed(string kind)
        {
            _recovering = kind;
            ZContexts.Information(Log, "[EAR] playback error {kind} at {position}", kind, Position);
        }

        private void Heard()
        {
            // The recovery is logged once, because _recovering is cleared right after.
            if (_recovering != null) ZContexts.Information(Log, "[EAR] recovered {kind} at {position}", _recovering, Position);
            _recovering = null;
            ZContexts.Information(Log, "[EAR] heard {position}", Position);
        }

        private static async UniTask PlayOne(PromptSynth prompt, EarTrainingCue cue, CancellationToken ct)
        {
            // Zero or negative start times play at once without a Delay.
            if (cue.StartSeconds > 0)
                await UniTask.Delay(TimeSpan.FromSeconds(cue.StartSeconds), cancellationToken: ct);
            // Every cue plays at a fixed velocity of 80.
            await prompt.PlayMidiAsync(cue.Semitone, TimeSpan.FromSeconds(cue.DurationSeconds), 80, ct);
        }

        private void CancelPlayback()
        {
            // The null-conditionals make repeated calls harmless, and notes are released even when
            // no token source exists.
            _playCts?.Cancel();
            _playCts?.Dispose();
            _playCts = null;
            Tune.AudioVideo.Prompt?.ReleaseAll();
            Tune.AudioVideo.Midi.ResetOutput();
        }

        private async UniTask Finish()
        {
            // Needs both a game and a session id; after a visibility reset clears the session,
            // nothing is posted.
            if (_game == null || _sessionId == null) return;
            // The completion UI updates only after the server call returns; if it throws, the
            // round-complete text is never shown.
            await ZContexts.BeginRequest<GradeMutations>(Context)
                .GradeFinish(new GradeFinishArgs
                {
                    Context = Context,
                    ScoreSessionId = _sessionId,
                    ExerciseResponse = _game.ToResponse(_clientAttemptId),
                    ClientAttemptId = _clientAttemptId,
                }).Execute();
            TuneAnalytics.Current?.CtaRoundCompleted("ear_training");
            _prompt.text = "Round complete";
            _score.text = _game.Answers.Count + " / " + 12;
            _correct.text = CorrectCount + " first-answer correct";
            // Start, relabelled RETRY, begins a new round with a new session and attempt id.
            _start.text = "RETRY";
            _reveal.SetEnabled(false);
            ZContexts.Information(Log, "[EAR] round complete: {correct} first-answer correct", CorrectCount);
            _feedback.text = $"Hear the phrase, or open the related piano score at /{_game.RelatedPianoPath}";
        }
    }

    public class ExerciseCache : TuneBehaviour { }
}
