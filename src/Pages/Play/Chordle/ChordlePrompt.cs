/*
 * Hosts the Chordle screen as a play prompt and owns at most one ChordleController at a time.
 * While one exists, it forwards frame updates, note events, grade updates and rendering to it.
 * BeginAttempt compares chunk ids to decide whether a new attempt continues the current question
 * or replaces it. EndAttempt and HidePrompt complete or dispose the controller and clear it.
 */
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Debugging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores.Segmentation;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
public class ChordlePrompt : TuneUiBehaviour, IPlayPrompt
{
    #region Inspector
    [SerializeField] internal VisualTreeAsset questionNoteTemplate;
    [SerializeField] internal VisualTreeAsset answerRowTemplate;
    #endregion

    private ChordleController _chordle;
    
    /***********************************************/
    public bool IsActive => _chordle != null;
    public string ScreenName => "Chordle";
    public ScoreChunk Chunk => _chordle?.Chunk;
    /// <summary>
    /// The keyboard shows from the fourth attempt on (index 3). With no controller the lifted
    /// comparison is false.
    /// </summary>
    public bool ShowKeyboard => _chordle?.CurrentAttempt.AttemptIndex >= 3;
    
    /***********************************************/
    protected override void Update()
    {
        base.Update();
        // Frame time is passed on as decimal seconds.
        _chordle?.QuestionController.Update((decimal)Time.deltaTime);
    }

    public bool OnNotePressRelease(PlayedNote note, bool pressed, params PlayedNote[] pressedNotes)
    {
        return _chordle?.OnNotePressRelease(note, pressed, pressedNotes) ?? false;
    }

    public void OnGradeUpdated(Grader grader, IncrementalGrade incrementalGrade)
    {
        _chordle?.OnGradeUpdated(grader, incrementalGrade);
    }
    
    protected override void RenderData()
    {
        base.RenderData();
        _chordle?.RenderData();
    }

    public async UniTask EndAttempt(Grader grader, GradedAttempt attempt)
    {
        if (_chordle != null)
        {
            await _chordle.OnComplete();
        }
        // Disposed and cleared, so the controller's UI and subscriptions are released once the
        // attempt ends.
        _chordle?.Dispose();
        _chordle = null;
    }
    
    public async UniTask BeginAttempt(Grader grader, GradedAttempt attempt, ScoreChunk chunk)
    {
        // No chunk: the current question, if there is one, is completed, and hiding the prompt
        // then disposes it.
        if (chunk == null)
        {
            if (_chordle != null)
            {
                await _chordle.OnComplete();
            }
            HidePrompt();
        }
        else if (!ShouldClearScreen(chunk, attempt))
        {
            await Activate();
            _chordle.AddAttempt(attempt);
        }
        else
        {
            // A different chunk, or no controller yet: the old question is completed and disposed
            // before a new controller is built for this chunk.
            if (_chordle != null)
            {
                await _chordle.OnComplete();
                _chordle.Dispose();
            }
            ZContexts.Information(Log, "[CHORDLE] load prompt {chunk} v {c2}", chunk.Id, Chunk?.Id);
            await Activate();
            _chordle = new ChordleController(attempt, chunk, this);
            _chordle.IsVisible = true;
        }
    }

    public async Task ShowPrompt(Grader grader)
    {
        await Activate();
        // Returns once the current controller's OnComplete has run.
        await _chordle.WaitUntilDone();
    }

    /// <summary>
    /// True when there is no controller or when the chunk id differs from the one on screen.
    /// </summary>
    private bool ShouldClearScreen(ScoreChunk chunk, GradedAttempt attempt)
        => _chordle == null || !chunk.Id.Equals(_chordle.Chunk.Id);
    
    public void HidePrompt()
    {
        IsHidden = true;
        if (_chordle != null)
        {
            _chordle.Dispose();
            _chordle = null;
        }
    }
    
    protected override void InflateUI()
    {
        // no prefab or other GObjects involved in this page, so nothing to inflate.
    }
}
}
