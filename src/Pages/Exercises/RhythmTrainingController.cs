/*
 * Runs a timed rhythm exercise: it builds a tap pad, tempo and stage buttons and action buttons,
 * then takes each attempt through a demonstration, a count-in played on the metronome, and a tap
 * window timed on the audio DSP clock. Pointer, Space and navigation-submit taps are moved from UI
 * event time onto DSP time through _inputToDsp. They are then corrected by the shared
 * TimingCalibration and passed to the RhythmTrainingGame as seconds after _tapZero. A graded take
 * begins a practice session, prepares a grade with the server and, after the phrase ends, reports
 * the game's response. Calibration uses the same scheduling path to collect eight pulse offsets
 * and stores them as JSON in BlazorBridge prefs. Focus loss, hiding and audio output changes
 * interrupt a running take and cancel its scheduled beats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Audio.Synths;
using Components.EngravedDocument;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Lib;
using Lib.Users;
using Pages.Play.InfiniteScroll;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Exercises;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Songs.Seeds.Stubs;
using static Veldetro.Core.TuneLib;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Exercises {
/// <summary>
/// Rhythm training: the phrase is demonstrated, counted in, then the player
/// taps it. Taps are judged on timing alone and the feedback is shown on the
/// engraved score.
/// </summary>
public class RhythmTrainingController : ExercisesScreenSubPageController<SongExercisesPage> {
	private readonly VisualElement _panel;
	private readonly Label _status;
	private readonly Label _score;
	private readonly VisualElement _pad;

	private RhythmTrainingGame _game;
	private string _sessionId;
	/// <summary>
	/// Replaced with a new id in Prepare for each graded take; Finish sends it both inside the
	/// response and as its own argument.
	/// </summary>
	private string _clientAttemptId = Guid.NewGuid().ToString("N");
	/// <summary>
	/// Stage and tempo are read only when the next take or calibration starts, and they are joined
	/// as "stage|tempo" into the stage key sent for grading.
	/// </summary>
	private string _stage = "quarter-pulses";
	private int _tempo = 80;
	/// <summary>
	/// Owned by whichever of Run or Calibrate started last; StopSound cancels, disposes and clears
	/// it, and that is how every interrupt path ends the waiting loops.
	/// </summary>
	private CancellationTokenSource _playCts;
	/// <summary>
	/// DSP time at which the count-in ends; taps are measured as seconds after this point.
	/// </summary>
	private double _tapZero;
	/// <summary>
	/// While set, taps are routed to CaptureCalibration instead of the game.
	/// </summary>
	private bool _calibrating;
	/// <summary>
	/// DSP time of the first calibration pulse; _calibPulse below is the spacing between pulses.
	/// </summary>
	private double _calibZero;
	private double _calibPulse;
	// Offset from the UI event clock to the audio DSP clock, measured when a
	// take or a calibration starts.
	private double _inputToDsp;
	// Key-repeat guard; see OnKey/OnKeyUp.
	private bool _spaceDown;
	/// <summary>
	/// Re-entry guard for Run, cleared in its finally block.
	/// </summary>
	private bool _running;

	private readonly VisualElement _resultControls;
	private readonly EngravedDocument _music;
	private EngravedDocumentStage _musicStage;
	/// <summary>
	/// Every button made by Button() is collected here so Run can disable all of them during a
	/// take.
	/// </summary>
	private readonly List<Button> _controls = new();

	private enum ButtonRole { OutlinedPrimary, Outlined, Text, FilledPrimary, Link }

	/// <summary>
	/// The audio output the take is heard through, and the sample rate it
	/// runs at. A different output, or a changed sample rate, changes the
	/// listening-and-tap path, so a running take is interrupted.
	/// </summary>
	private readonly TuneUnityPrefs _outputPrefs;
	/// <summary>
	/// Last sample rate seen, used as the baseline when the output prefs report a change.
	/// </summary>
	private double _outputSampleRate;

	/// <summary>
	/// When null, every score lookup falls back to the first RhythmTraining seed song.
	/// </summary>
	public SongStub ItemData { get; set; }

	public RhythmTrainingController(ExercisesScreen screen, VisualElement root) : base(screen, root) {
		_panel = root.Q<VisualElement>("rhythmTrainingPanel");
		_status = new Label("Choose a tempo, then Start") { name = "rhythmStatus" };
		_score = new Label("") { name = "rhythmScore" };
		_resultControls = new VisualElement { name = "rhythmResultControls" };
		_music = new EngravedDocument { name = "rhythmMusic" };

		_pad = new VisualElement { name = "rhythmPad" };
		_pad.focusable = true;
		_pad.style.minHeight = 180;
		_pad.style.marginTop = 12;
		_pad.style.marginBottom = 12;
		_pad.style.justifyContent = Justify.Center;
		_pad.style.alignItems = Align.Center;
		_pad.style.alignSelf = Align.Stretch;
		_pad.style.backgroundColor = new Color(0.9098039f, 0.91764706f, 0.9647059f);
		Color rhythmTrainingColor1 = new(0.36078432f, 0.41960785f, 0.7529412f);
		_pad.style.borderLeftColor = _pad.style.borderRightColor = _pad.style.borderBottomColor = _pad.style.borderTopColor = rhythmTrainingColor1;
		_pad.style.borderLeftWidth = _pad.style.borderRightWidth = _pad.style.borderBottomWidth = _pad.style.borderTopWidth = 2;
		_pad.style.borderBottomLeftRadius = _pad.style.borderBottomRightRadius = _pad.style.borderTopLeftRadius = _pad.style.borderTopRightRadius = 12;

		Label padText = new("Tap") { name = "rhythmPadText", pickingMode = PickingMode.Ignore };
		padText.style.fontSize = 22;
		_pad.Add(padText);
		_pad.RegisterCallback<PointerDownEvent>(OnPointer);
		_pad.RegisterCallback<NavigationSubmitEvent>(OnSubmit);
		// Key events are registered on Root rather than on the pad, so Space works without the pad
		// having focus.
		Root.RegisterCallback<KeyDownEvent>(OnKey);
		Root.RegisterCallback<KeyUpEvent>(OnKeyUp);
		_panel.Add(_status);
		_panel.Add(_music);
		_panel.Add(_pad);
		_panel.Add(Controls());
		_panel.Add(_score);
		_resultControls.style.flexDirection = FlexDirection.Row;
		_resultControls.style.flexWrap = Wrap.Wrap;
		_resultControls.style.display = DisplayStyle.None;
		// Retry starts a fresh graded take; the piano button below uses the last game's stage when
		// a game exists, otherwise the selected stage.
		_resultControls.Add(Button("rhythm-retry", "Retry", () => Run().Forget(), ButtonRole.FilledPrimary));
		// The result also offers the same stage's score for playing on piano.
		_resultControls.Add(Button("rhythm-piano", "Play this rhythm on piano",
			() => ExercisesScreen.PlayPlayableId(RhythmTrainingRound
				.StageScore(ExercisesSeed.RhythmTraining.Songs.First(), _game?.StageId ?? _stage).Id).Forget(), ButtonRole.Link));
		_panel.Add(_resultControls);

		ComposePortable(ExerciseDefinition.RhythmTraining);
		// Exercise rooms use a centred, width-constrained portable card.
		VisualElement portableCard = Root.Q<VisualElement>("portableCard");
		portableCard.style.width = Length.Percent(92);
		portableCard.style.maxWidth = 1280;
		portableCard.style.alignSelf = Align.Center;

		// Loaded before the sample rate is noted, so NoteSampleRate is recorded on the saved
		// calibration, which is then written back at once.
		LoadCalibration();
		// The take runs a count-in and times taps, so it needs the foreground.
		Application.focusChanged += OnFocusChanged;

		// Follow output changes: a count-in timed on the old output's path
		// would be misjudged on the new one, so a real change stops the take
		// and waits for a fresh count-in.
		_outputPrefs = Tune.AudioVideo.Prefs;
		_outputSampleRate = _outputPrefs.SampleRate;
		TimingCalibration.Current.NoteSampleRate(_outputPrefs.SampleRate);
		SaveCalibration();
		_outputPrefs.OnValueChanged += OnOutputConfigurationChanged;
	}

	private void OnOutputConfigurationChanged(object sender, string key) {
		// Only the speaker and sample-rate keys matter; every other pref change is ignored.
		if(key != "CurrentSpeaker" && key != nameof(TuneUnityPrefs.SampleRate)) return;
		// A speaker change always counts, but a sample rate counts only when it moves by more than
		// half a hertz: 48000 to 48000.2 is ignored, while 44100 to 48000 interrupts.
		bool changed = key == "CurrentSpeaker"
			|| Math.Abs(_outputSampleRate - _outputPrefs.SampleRate) > 0.5;
		// The baseline is updated even when the change is too small to count.
		_outputSampleRate = _outputPrefs.SampleRate;
		if(!changed) return;
		// A take already showing its Result is left alone, so its feedback remains on screen.
		if(_game != null && _game.Phase != RhythmPhase.Result) _game.Interrupt();
		_calibrating = false;
		StopSound();
		SaveCalibration();
		_status.text = "Audio output changed. Count in again. " + TimingCalibration.Current.Describe();
	}

	public override void Dispose() {
		// The stage is a GameObject created in RenderScore outside the UI tree, so it is destroyed
		// here explicitly.
		if(_musicStage != null) UnityEngine.Object.Destroy(_musicStage.gameObject);
		Application.focusChanged -= OnFocusChanged;
		_outputPrefs.OnValueChanged -= OnOutputConfigurationChanged;
		_pad.UnregisterCallback<PointerDownEvent>(OnPointer);
		_pad.UnregisterCallback<NavigationSubmitEvent>(OnSubmit);
		Root.UnregisterCallback<KeyDownEvent>(OnKey);
		Root.UnregisterCallback<KeyUpEvent>(OnKeyUp);
		StopSound();
		base.Dispose();
	}

	// No take survives losing focus, except where a remote-control launch
	// keeps it.
	private void OnFocusChanged(bool focused) {
		// Regaining focus does nothing; an interrupted take is not resumed and must be started
		// again.
		if(focused || RemoteControlLaunch.KeepsTakeOnFocusLoss(Tune.IsTestInstall, Environment.GetCommandLineArgs())) {
			return;
		}
		Debug.Log("[FOCUS] take interrupted focus-lost");
		if(_game != null && _game.Phase != RhythmPhase.Result) _game.Interrupt();
		_calibrating = false;
		// The KeyUp can be missed while unfocused, so the repeat guard is cleared here to let the
		// next Space press through.
		_spaceDown = false;
		StopSound();
		_status.text = "Interrupted. Count in again. This take grants no mastery.";
	}

	// Leaving the exercise interrupts a running take.
	protected override void OnBecameHidden() {
		// As with focus loss, the Space guard is cleared because the KeyUp may arrive while the
		// page is hidden.
		_spaceDown = false;
		if(_game != null && _game.Phase != RhythmPhase.Result) _game.Interrupt();
		_calibrating = false;
		StopSound();
		base.OnBecameHidden();
	}

	private VisualElement Controls() {
		var container = new VisualElement { name = "rhythmControls" };
		var tempos = Row();
		foreach(int choice in RhythmTrainingRound.Tempos) {
			int captured = choice;
			// Tempo and stage buttons only store the choice; nothing restarts until Listen, Start
			// or Calibration is pressed.
			tempos.Add(Button("rhythm-tempo-" + choice, choice + " BPM", () => _tempo = captured, ButtonRole.OutlinedPrimary));
		}
		foreach(string stage in RhythmTrainingSeed.StageIds) {
			string captured = stage;
			tempos.Add(Button("rhythm-stage-" + captured, RhythmTrainingSeed.TitleFor(captured), () => _stage = captured, ButtonRole.Text));
		}

		var actions = Row();
		actions.Add(Button("rhythm-training-listen", "Listen", () => Run(true).Forget(), ButtonRole.FilledPrimary));
		actions.Add(Button("rhythm-training-start", "Start", () => Run().Forget(), ButtonRole.Outlined));
		actions.Add(Button("rhythm-calibration", "Calibration", () => Calibrate().Forget(), ButtonRole.Text));
		actions.Add(Button("rhythm-reset", "Reset", ResetCalibration, ButtonRole.Text));
		actions.Add(Button("rhythm-skip", "Skip", SkipCalibration, ButtonRole.Text));
		container.Add(tempos);
		container.Add(actions);
		return container;
	}

	/// <summary>
	/// A wrapping row that does not shrink, so buttons move onto new lines instead of being
	/// squeezed.
	/// </summary>
	private static VisualElement Row() => new() { style = { flexDirection = FlexDirection.Row, flexWrap = Wrap.Wrap, flexShrink = 0 } };

	/// <summary>
	/// Each button gets a style class chosen by role, a minimum size of 44 and margins, and it is
	/// registered in _controls.
	/// </summary>
	private Button Button(string name, string text, Action click, ButtonRole role) {
		Button button = new(click) { name = name, text = text };
		button.AddToClassList(role switch {
			ButtonRole.OutlinedPrimary => "rhythm-button-outlined-primary",
			ButtonRole.Outlined => "rhythm-button-outlined",
			ButtonRole.Text => "rhythm-button-text",
			ButtonRole.Link => "rhythm-button-link",
			_ => "rhythm-button-filled-primary"
		});
		button.style.minWidth = 44;
		button.style.minHeight = 44;
		button.style.marginRight = 8;
		button.style.marginBottom = 8;
		_controls.Add(button);
		return button;
	}

	private void OnKey(KeyDownEvent evt) {
		if(evt.keyCode != KeyCode.Space) return;
		// A held key repeats its KeyDown; only the first KeyDown of a press is
		// captured and KeyUp re-arms it.
		if(_spaceDown) return;
		_spaceDown = true;
		// The focused element is read from the panel; when Root is detached there is no panel and
		// it is treated as null.
		Focusable focused = Root.panel == null ? null : Root.panel.focusController.focusedElement;
		// Space typed into a text field stays text and is never counted as a tap.
		if(evt.target is TextField || focused is TextField) return;
		// A focused button keeps Space as its own activation key.
		if(focused is UnityEngine.UIElements.Button && focused != _pad) return;
		// Stopped here so ancestors of Root do not also act on the Space press.
		evt.StopPropagation();
		// The event timestamp is treated as milliseconds, converted to seconds on the realtime
		// clock, and then shifted onto the DSP timeline.
		double timestamp = CapturedAudioTime(evt.timestamp / 1000.0);
		if(_calibrating) CaptureCalibration(timestamp);
		else Accept(timestamp, "key");
	}

	private void OnKeyUp(KeyUpEvent evt) {
		if(evt.keyCode == KeyCode.Space) _spaceDown = false;
	}

	private void OnPointer(PointerDownEvent evt) {
		double timestamp = CapturedAudioTime(evt.timestamp / 1000.0);
		// The lowercased pointer type is passed as the tap source, so the game can judge pointer
		// taps by device.
		string source = evt.pointerType.ToString().ToLowerInvariant();
		// With no game the tap still reaches calibration, or Accept, which drops it.
		if(_game != null && !_game.AcceptPointer(source, timestamp)) return;
		if(_calibrating) CaptureCalibration(timestamp);
		else Accept(timestamp, source);
	}

	// Navigation submit on the pad counts as a key tap, unless the Space
	// press was already captured by OnKey.
	private void OnSubmit(NavigationSubmitEvent evt) {
		evt.StopPropagation();
		// While Space is held, OnKey has already taken this press, so the submit is ignored to
		// avoid a double tap.
		if(_spaceDown) return;
		// This event carries no timestamp here, so the current realtime clock stands in for the
		// tap time.
		double timestamp = CapturedAudioTime(UnityEngine.Time.realtimeSinceStartupAsDouble);
		if(_calibrating) CaptureCalibration(timestamp);
		else Accept(timestamp, "key");
	}

	private void Accept(double dsp, string kind) {
		// Taps made before any game exists are dropped.
		if(_game == null) return;
		if(kind == "key" && !RhythmTrainingGame.AcceptsSpace("DIV", false)) return;
		// Worked example: a tap mapped to DSP 12.30 with _tapZero at 12.00 gives 0.30 s, which
		// CorrectInputSeconds then adjusts by the stored calibration before the game judges it.
		double correctedInput = TimingCalibration.Current.CorrectInputSeconds(RhythmClock.MapInputToOutput(dsp, 0d) - _tapZero);
		_game.Tap(correctedInput);
	}

	private void CaptureCalibration(double dsp) {
		// Time since the first pulse; PulseOffset compares it with the pulse spacing to get this
		// tap's offset.
		double input = RhythmClock.MapInputToOutput(dsp, 0d) - _calibZero;
		TimingCalibration.Current.AddSample(TimingCalibration.PulseOffset(input, _calibPulse));
		// Shows progress as a count out of eight.
		_status.text = TimingCalibration.Current.Offsets.Count + " / " + 8;
		// After the eighth sample, calibration ends and is saved; later taps go to Accept instead.
		if(TimingCalibration.Current.Offsets.Count >= 8) {
			_calibrating = false;
			SaveCalibration();
			_status.text = TimingCalibration.Current.Describe();
		}
	}

	private async UniTask Run(bool demoOnly = false) {
		// A second press while a take still runs must not build a second
		// round over it.
		if(_running) {
			return;
		}
		// Checked before _running is set, so the buttons stay enabled when audio is missing.
		if(TuneUnity.Singleton == null) {
			_status.text = "Sound is unavailable. Try again when audio is ready.";
			return;
		}
		_running = true;
		_resultControls.style.display = DisplayStyle.None;
		foreach(var control in _controls) control.SetEnabled(false);
		// Any leftover calibration or take is cancelled before a new token source replaces
		// _playCts.
		StopSound();
		_calibrating = false;
		// Worked example: DSP 105.20 while the realtime clock reads 100.00 gives 5.20, which is
		// added to every event time during this take.
		_inputToDsp = AudioNow() - UnityEngine.Time.realtimeSinceStartupAsDouble;
		_playCts = new CancellationTokenSource();
		CancellationToken token = _playCts.Token;
		try {
			// Listen builds a local preview game without contacting the server; Start prepares a
			// graded game through Prepare.
			if(demoOnly) _game = Preview();
			else await Prepare();
			// Stops here if preparation produced no game or the take was cancelled meanwhile;
			// finally still re-enables the controls.
			if(_game == null || token.IsCancellationRequested) return;

			_status.text = "Listen";
			// The 50 ms lead keeps the first beat from being scheduled in the past.
			double demoStart = AudioNow() + 0.05;
			// Beats are scheduled before the score renders, so the demonstration plays while
			// rendering; the scheduling task is awaited afterwards.
			UniTask scheduled = ScheduleAt(demoStart, _game.DemonstrationTimes, token);
			await RenderScore(token);
			await scheduled;
			if(token.IsCancellationRequested || _game == null) return;
			_game.MarkDemonstrated();
			if(demoOnly) {
				_status.text = "Tempo " + _tempo;
				return;
			}
			double countStart = AudioNow() + 0.05;
			// Worked example: countStart 20.05 with a 3.0 s count-in puts _tapZero at 23.05.
			_tapZero = countStart + _game.CountInDuration;
			await ScheduleAt(countStart, _game.CountInTimes, token);
			if(token.IsCancellationRequested || _game == null) return;
			// ScheduleAt returns at the last count-in beat, which comes before the count-in ends,
			// so this loop waits for the DSP clock to reach _tapZero.
			while(AudioNow() < _tapZero) {
				if(token.IsCancellationRequested) return;
				await UniTask.Yield();
			}
			_game.MarkCountInDone();
			ZContexts.Information(Log, "[RHYTHM] tap phase: {count} attack(s) on {stage}", _game.Onsets.Count, _game.StageId);
			// The tap prompt appears only when the calibration credits mastery; otherwise the
			// calibration state is described instead.
			_status.text = TimingCalibration.Current.CreditsMastery ? "Tap the rhythm" : TimingCalibration.Current.Describe();
			// Taps arriving through Accept in this window belong to the take.
			double end = _tapZero + _game.PhraseSeconds;
			while(AudioNow() < end) {
				if(token.IsCancellationRequested) return;
				await UniTask.Yield();
			}
			// A take interrupted during the window has left the Tap phase, so it is never graded.
			if(token.IsCancellationRequested || _game.Phase != RhythmPhase.Tap) return;
			await Finish();
		} catch(Exception exception) {
			_game?.Interrupt();
			StopSound();
			_status.text = exception.Message;
		} finally {
			_running = false;
			foreach(var control in _controls) control.SetEnabled(true);
		}
	}

	private async UniTask ScheduleAt(double start, IReadOnlyList<double> offsets, CancellationToken token) {
		MetronomeSynth metronome = Lib.TuneUnity.Singleton?.AudioVideo.Metronome;
		if(metronome == null) throw new InvalidOperationException("Sound is unavailable. Try again when audio is ready.");
		// All beats are handed to the metronome up front; the loop below only follows them on the
		// DSP clock to update labels.
		metronome.ScheduleBeats(start, offsets);
		// Offsets are relative to start: with start 10.0 and offsets 0 and 0.75, the waits end at
		// 10.0 and 10.75.
		for(int index = 0; index < offsets.Count; index++) {
			double at = start + offsets[index];
			while(AudioNow() < at) {
				if(token.IsCancellationRequested) return;
				await UniTask.Yield();
			}
			if(token.IsCancellationRequested) return;
			// Count labels are shown only during the count-in; during the demonstration the status
			// stays as it was.
			_status.text = _game != null && _game.Phase == RhythmPhase.CountIn ? _game.CountLabel(index) : _status.text;
		}
	}

	private RhythmTrainingGame Preview() {
		Score score = RhythmTrainingRound.StageScore(ItemData ?? ExercisesSeed.RhythmTraining.Songs.First(), _stage).Data;
		ScorePart part = score.Parts.First();
		// The preview passes a fixed seed of 1 and uses no server session.
		ExercisePreparation seed = ExerciseFinish.BuildPreparation(part, ExerciseKind.RhythmTraining, 1, _stage + "|" + _tempo, SkillLevel.TotalBeginner);
		// Select picks onsets from the part using the seed and tempo, and Resolve links them to
		// the preparation's target ids.
		List<RhythmOnset> rhythm = RhythmTrainingRound.Resolve(RhythmTrainingRound.Select(part, seed.Seed, seed.TempoBpm), seed.TargetIds);
		return new RhythmTrainingGame(seed, rhythm, TimingCalibration.Current.CreditsMastery);
	}

	private async UniTask Prepare() {
		SongStub exercise = ItemData ?? ExercisesSeed.RhythmTraining.Songs.First();
		Score score = RhythmTrainingRound.StageScore(exercise, _stage).Data;
		ScorePart part = score.Parts.First();
		// A practice session is begun for every graded take.
		UserPracticeSession session = await ZContexts.BeginRequest<GradeMutations>(Context).PracticeSessionBegin(new PracticeBeginArgs { Context = Context, InstrumentType = InstrumentType.Piano }).Execute();
		// The seed falls in the range 1 to int.MaxValue minus one.
		int seed = new System.Random().Next(1, int.MaxValue);
		UserScoreSession grade = await ZContexts.BeginRequest<GradeMutations>(Context).GradePrepare(new GradePrepareArgs {
			Context = Context, PracticeSessionId = session.Id, ScoreId = score.Id, ScorePartId = part.Id,
			ExerciseKind = ExerciseKind.RhythmTraining, ExerciseSeed = seed, StageId = _stage + "|" + _tempo
		}).Execute();
		// Finish needs this session id and does nothing without it.
		_sessionId = grade.Id;
		_clientAttemptId = Guid.NewGuid().ToString("N");
		// The server's preparation is preferred; the fallback is built locally from the same seed
		// and stage key.
		ExercisePreparation preparation = grade.ExercisePreparation ?? ExerciseFinish.BuildPreparation(part, ExerciseKind.RhythmTraining, seed, _stage + "|" + _tempo, SkillLevel.TotalBeginner);
		List<RhythmOnset> rhythm = RhythmTrainingRound.Resolve(RhythmTrainingRound.Select(part, preparation.Seed, preparation.TempoBpm), preparation.TargetIds);
		_game = new RhythmTrainingGame(preparation, rhythm, TimingCalibration.Current.CreditsMastery);
	}

	private async UniTask Finish() {
		if(_game == null || _sessionId == null) return;
		RhythmMatch match = _game.Finish();
		if(match == null) return;
		_resultControls.style.display = DisplayStyle.Flex;
		// Labels are drawn onto the score before the text result, and their count is compared with
		// the onsets only for logging.
		int highlighted = HighlightScore();
		if(highlighted == _game.Onsets.Count) {
			ZContexts.Information(Log, "[RHYTHM] result: every attack labelled ({count}) on {stage}", highlighted, _game.StageId);
		} else {
			ZContexts.Warning(Log, "[RHYTHM] result: {labelled} of {count} attack(s) labelled on {stage}", highlighted, _game.Onsets.Count, _game.StageId);
		}
		// Worked example: a Score of 0.874 is shown as 87 percent.
		_score.text = "Timing " + (int)Math.Round(match.Score * 100) + " percent. Misses " + match.Misses + ". Extras " + match.Extras + ". " + match.Quality + "\n"
			+ string.Join("\n", match.Results.Select(match.DescribeLine)) + "\n" + _game.SkillLine(match);
		// The grade is sent after the result is shown; a failure only replaces the status text,
		// and the result stays visible.
		try {
			await ZContexts.BeginRequest<GradeMutations>(Context).GradeFinish(new GradeFinishArgs { Context = Context, ScoreSessionId = _sessionId, ExerciseResponse = _game.ToResponse(_clientAttemptId), ClientAttemptId = _clientAttemptId }).Execute();
		} catch(Exception exception) {
			_status.text = exception.Message;
		}
	}

	private async UniTask RenderScore(CancellationToken token) {
		// The container, searched for even when inactive, only supplies the prefab the score stage
		// is built from.
		InfiniteScrollContainer host = UnityEngine.Object.FindAnyObjectByType<InfiniteScrollContainer>(FindObjectsInactive.Include);
		if(host == null) throw new InvalidOperationException("The music display is unavailable. Retry when it is ready.");
		// The stage is created once and reused for later renders.
		_musicStage ??= EngravedDocumentStage.Create(host.containerPrefab);
		ScorePart part = RhythmTrainingRound.StageScore(ItemData ?? ExercisesSeed.RhythmTraining.Songs.First(), _stage).Data.Parts.First();
		IReadOnlyList<EngravedDocumentStage.Page> pages =
			await _musicStage.Render(Context, part.Score);
		// A take cancelled during rendering leaves the old pages on screen.
		if(token.IsCancellationRequested) return;
		_music.SetPages(pages.Select(p => p.Texture));
		HighlightScore();
	}

	// Marks the note heads of every attack on the first page that shows any,
	// adds each attack's feedback label beside its marker, and returns how
	// many attacks received a non-empty label.
	private int HighlightScore() {
		if(_game == null || _musicStage == null) return 0;
		ScorePart part = RhythmTrainingRound.StageScore(ItemData ?? ExercisesSeed.RhythmTraining.Songs.First(), _game.StageId).Data.Parts.First();
		foreach(EngravedDocumentStage.Page page in _musicStage.Pages) {
			// Each onset's notes that have a note head on this page are paired with that onset's
			// index; a chord yields several entries for one onset.
			var marked = _game.Onsets.SelectMany((onset, index) => RhythmScoreFeedback.Notes(part, onset)
				.Where(n => page.NoteHeads.ContainsKey(n.GetScoreUuid()))
				.Select(n => (rect: page.NoteHeads[n.GetScoreUuid()], index)))
				.ToList();
			// Pages without any marked note are skipped; only the first page with marks is used.
			if(marked.Count == 0) continue;
			_music.Highlight(page.Index, marked.Select(t => t.rect));
			// Highlight elements are paired with marked notes by position, and the loop stops at
			// the shorter list.
			var addedBeats = _music.Query("documentNoteHighlight").ToList();
			var labelled = new HashSet<int>();
			for(int j = 0; j < Math.Min(marked.Count, addedBeats.Count); j++) {
				var feedback = new Label(RhythmScoreFeedback.ShortLabel(_game, marked[j].index)) {
					tooltip = RhythmScoreFeedback.Label(_game, marked[j].index)
				};
				feedback.style.fontSize = 11;
				feedback.style.top = Length.Percent(100);
				feedback.style.position = Position.Absolute;
				addedBeats[j].Add(feedback);
				// The set counts each onset once, and only when its label is non-empty.
				if(feedback.text.Length > 0) labelled.Add(marked[j].index);
			}
			return labelled.Count;
		}
		return 0;
	}

	// The player taps along with this stage's pulse at the chosen tempo; the
	// measured offsets become the latency applied by CorrectInputSeconds.
	private async UniTask Calibrate() {
		StopSound();
		_calibrating = true;
		_inputToDsp = AudioNow() - UnityEngine.Time.realtimeSinceStartupAsDouble;
		// Pulse spacing comes from the selected stage and tempo.
		_calibPulse = RhythmTrainingRound.PulseSeconds(_stage, _tempo);
		// Earlier offsets are cleared and the empty calibration is saved before new samples
		// arrive.
		TimingCalibration.Current.Reset();
		SaveCalibration();
		_status.text = "Tap each pulse. " + TimingCalibration.Current.Describe();
		var pulses = new List<double>();
		// Eight pulses at 0, p, 2p and so on; with p of 0.75 s they run from 0 to 5.25 s.
		for(int i = 0; i < 8; i++) pulses.Add(i * _calibPulse);
		_playCts = new CancellationTokenSource();
		_calibZero = AudioNow() + 0.05;
		await ScheduleAt(_calibZero, pulses, _playCts.Token);
	}

	private void ResetCalibration() {
		_calibrating = false;
		StopSound();
		TimingCalibration.Current.Reset();
		SaveCalibration();
		_status.text = TimingCalibration.Current.Describe();
	}

	private void SkipCalibration() {
		_calibrating = false;
		StopSound();
		TimingCalibration.Current.Skip();
		SaveCalibration();
		_status.text = TimingCalibration.Current.Describe();
	}

	private void LoadCalibration() {
		// A missing pref counts as empty, which keeps the calibration already in memory.
		string json = BlazorBridge.GetPref("chordzy-timing-calibration") ?? "";
		if(!string.IsNullOrEmpty(json)) {
			TimingCalibration saved = ZJson.DeserializeObject<TimingCalibration>(json);
			// A failed deserialization keeps the in-memory calibration.
			if(saved != null) TimingCalibration.Current = saved;
		}
	}

	private void SaveCalibration() {
		// SetPref stores the value and SavePrefs then persists the prefs.
		BlazorBridge.SetPref("chordzy-timing-calibration", ZJson.SerializeObject(TimingCalibration.Current));
		BlazorBridge.SavePrefs();
	}

	private void StopSound() {
		// Beats already handed to the metronome are cancelled, then the token stops any waiting
		// loops.
		TuneUnity.Singleton?.AudioVideo.Metronome?.CancelScheduledBeats();
		if(_playCts != null) {
			_playCts.Cancel();
			_playCts.Dispose();
			_playCts = null;
		}
	}

	// The audio DSP timeline the scheduled beats live on.
	private static double AudioNow() => TuneUnity.Singleton.AudioVideo.DspTime;

	// Converts a captured UI event time onto the audio DSP timeline.
	private double CapturedAudioTime(double capturedSeconds) => capturedSeconds + _inputToDsp;
}
}
