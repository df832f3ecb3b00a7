/*
 * Runs one Chordle question screen. The constructor finds the header, countdown and replay
 * elements, builds an AnswerController for the guess list and a QuestionController for the prompt
 * chords, then starts the first playback without awaiting it. Every playback (the first play, a
 * replay, or the replay after a new attempt) gets its token from RestartPlay, which cancels the
 * one before it. The _playingFirst and _isDone flags pick the header text in RenderData.
 * OnComplete sets _isDone, which also releases WaitUntilDone, and Dispose detaches the replay
 * handler and cancels any playback still running.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Utilities;
using Lib.Behaviours;
using Lib.Core.Tween;
using Lib.Core.Utilities;
using Lib.UI;
using System.Threading;
using Audio.Midi;
using IZ.Core.Contexts;
using Lib.Core;
using Pages.Play.Tutoring;
using Tune;
using Veldetro.Core.Debugging;
using Veldetro.Core.Grading.Desires.Notes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores.Notes;
using Veldetro.Core.Songs.Scores.Segmentation;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
public class ChordleController : TuneUiController
{
    /********************************************/
    public ScoreChunk Chunk { get; }
    public ScoreSegment Segment { get; }
    public QuestionController QuestionController { get; }
    public AnswerController AnswerController { get; }
    public ChordleAttempt CurrentAttempt => AnswerController.CurrentAttempt;
    
    /********************************************/
    private string GetTryText()
    {
        // Attempt indexes count from zero: 0, 1 and 2 map to the first, second and third try, and
        // 3 or more to the generic text. A negative index is treated as the first try.
        var attemptIdx = CurrentAttempt.AttemptIndex;
        if (attemptIdx <= 0)
            return "... on the first try!";
        if (attemptIdx == 1)
            return "... on the second try!";
        if (attemptIdx == 2)
            return "... on the third try!";
        return "... after a few tries";
    }

    /// <summary>
    /// _isDone is checked first, so the finished header wins even while the first play is still
    /// running. Until then the listen header shows during the first playback and the guess header
    /// after it ends.
    /// </summary>
    public override void RenderData()
    {
        _title.text = _isDone
                ? "Nailed It!"
                : _playingFirst 
                    ? "Listen Closely..."
                    : "Guess What You Heard";
        _subtitle.text = _isDone
            ? GetTryText()
            : _playingFirst
                ? "... to the notes you hear"
                : "Don't worry about getting it wrong!";
    }

    private bool _playingFirst = true;
    private readonly VisualElement _success;
    private bool _isDone;
    private readonly Label _title;
    private readonly Label _subtitle;
    private readonly Label _countdown;
    private readonly ChordlePrompt _ui;
    private readonly Button _replayButton;
    /// <summary>
    /// Static, so every controller shares it: once one countdown runs to the end, later questions
    /// go straight to playback. A countdown cut short by cancellation leaves it false.
    /// </summary>
    private static bool _played;
    /// <summary>
    /// Token source for the playback now running; RestartPlay replaces it and Dispose cancels it.
    /// </summary>
    private CancellationTokenSource _cancelPlay;

    public ChordleController(
        GradedAttempt attempt, 
        ScoreChunk chunk, 
        ChordlePrompt ui
    ) : base(attempt.Context, ui.Root)
    {
        Segment = chunk.Segment;
        Chunk = chunk;
        _ui = ui;
        
        _title = Q<Label>("title");
        _subtitle = Q<Label>("subtitle");
        _replayButton = Q<Button>("replayButton");
        _countdown = Q<Label>("countdown");
        _replayButton.clicked += DoReplay;


        // The answer controller has to be built first, because the question controller is handed
        // its CurrentAttempt.
        AnswerController = AddController(
            new AnswerController(
                Q<ListView>("answers"), 
                Chunk, 
                attempt, 
                _ui.questionNoteTemplate
            ));
        
        QuestionController = AddController(
            new QuestionController(
                AnswerController.CurrentAttempt,
                Q<VisualElement>("questionNotes"),
                _ui.questionNoteTemplate));
        
        _success = Q<VisualElement>("success");
        VisualElements.SetDisplayVisible(_success, false);
        
        ZContexts.Debug(Log, "[CHORDLE] question begin {chunk}", chunk);
        
        // Fire-and-forget: the constructor returns at once while the countdown and playback run.
        PlayFirst().Forget();
    }

    /// <summary>
    /// Cancels any earlier playback before handing out a fresh token, so at most one playback loop
    /// drives the question notes at a time.
    /// </summary>
    private CancellationToken RestartPlay()
    {
        _cancelPlay?.Cancel();
        _cancelPlay = new CancellationTokenSource();
        return _cancelPlay.Token;
    }

    private async UniTask PlayFirst()
    {
        var ct = RestartPlay();
        RenderData();
        try
        {
            if (!_played)
            {
                // Three one-second steps, shown only while _played is false. Each check after a
                // delay catches a cancel that arrives after that delay has already finished.
                VisualElements.SetDisplayVisible(_countdown, true);
                _countdown.text = "...3...";
                await UniTask.Delay(1000, cancellationToken: ct);
                if (ct.IsCancellationRequested)
                    return;
                
                _countdown.text = "...2...";
                await UniTask.Delay(1000, cancellationToken: ct);
                if (ct.IsCancellationRequested)
                    return;

                _countdown.text = "...1...";
                await UniTask.Delay(1000, cancellationToken: ct);
                if (ct.IsCancellationRequested)
                    return;
                
                _played = true;
            }
            VisualElements.SetDisplayVisible(_countdown, false);
            
            await PlayAll(ct);
        }
        finally
        {
            // Also reached when the countdown or playback was cancelled by a replay, so the
            // countdown is hidden and the "Guess" title appears after the first play ends either way.
            VisualElements.SetDisplayVisible(_countdown, false);
            _playingFirst = false;
            RenderData();
        }
    }

    private async UniTask PlayAll(CancellationToken cancel)
    {
        await QuestionController.PlayAll(cancel);
    }

    /// <summary>
    /// Starts the question again and cancels any countdown or playback already underway.
    /// </summary>
    private void DoReplay()
    {
        PlayAll(RestartPlay()).Forget();
    }
    
    public void AddAttempt(GradedAttempt attempt)
    {
        ZContexts.Information(Log, "[CHORDLE] next attempt {attempt}", attempt);
        // The new guess is added to the answer list, then the question is replayed from the start.
        AnswerController.AddAttempt(attempt);
        PlayAll(RestartPlay()).Forget();
    }

    /// <summary>
    /// Checks _isDone on each player-loop step until OnComplete sets it.
    /// </summary>
    public UniTask WaitUntilDone()
        => UniTask.WaitUntil(() => _isDone);

    /// <summary>
    /// Reveals the chords in both controllers, shows the success element and switches to the
    /// finished header before awaiting the virtual keyboard's next prompt.
    /// </summary>
    public async UniTask OnComplete()
    {
        AnswerController.OnCompleted();
        QuestionController.OnCompleted();
        VisualElements.SetDisplayVisible(_success, true);
        _isDone = true;
        RenderData();
        await Tune.AppFlow.VirtualKeyboard.ShowNextPrompt();
    }

    /// <summary>
    /// Only the answer list is redrawn on a grade change; the question chords stay as they are.
    /// </summary>
    public void OnGradeUpdated(Grader grader, IncrementalGrade incrementalGrade)
    {
        AnswerController.RenderData();
    }

    public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes)
    {
        return false;
    }
    

    public override void Dispose()
    {
        ZContexts.Information(Log, "[CHORDLE] hide/destroy");
        _replayButton.clicked -= DoReplay;
        _cancelPlay?.Cancel();
        _cancelPlay = null;
        base.Dispose();
    }
}
}
