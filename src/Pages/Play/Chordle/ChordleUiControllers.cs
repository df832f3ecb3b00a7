/*
 * Builds the note displays for a Chordle question. NoteController is the shared base: it binds
 * five fixed note slots and a superscript under the root's "chord" element, and on RenderData
 * fills the slots from the notes its subclass supplies. GradedNoteController reads its notes from
 * the chord's mark at the timer's current beat. QuestionController creates one
 * QuestionNoteController per chord from a template and plays them one after another; each of those
 * sounds its chord through the prompt synth and keeps names hidden until the question completes.
 * RevealChordController shows a single fixed pitch in the attempt's starting key.
 */
using System;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using Lib.Behaviours;
using Audio.Midi;
using Audio.Midi.VirtualKeyboard;
using Audio.Synths;
using Veldetro.Core.Sounds.Notes;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.UI;
using Tune;
using Veldetro.Core.Desires;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Notes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Sections;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
public abstract class NoteController<TNote> : TuneUiController
{
    protected readonly ChordleAttempt Attempt;
    protected readonly NoteLabelController[] Labels;
    protected readonly Label Superscript;
    
    public abstract KeySignature KeySignature { get; }
    protected long CurrentBeat => Attempt.Grade.Timer.CurrentBeatBounded;
    protected abstract NoteLabelText GetNoteText(int i, TNote note);
    protected abstract System.Collections.Generic.List<TNote> GetNotes();
    
    /// <summary>
    /// Removes every state style class from the element. AllClasses repeats two class names, and
    /// Distinct keeps each one from being removed twice.
    /// </summary>
    protected void ResetLabelClass(VisualElement label)
    {
        foreach (var className in AllClasses.Distinct().ToList())
        {
            label.RemoveFromClassList(className);
        }
    }
    
    protected static readonly string PlayingContainerClass = "secondaryDarkBk";
    protected static readonly string InactiveContainerClass = "grayDarkBk"; 
    protected static readonly string AnsweringContainerClass = "grayDarkBk";
    protected static readonly string FutureContainerClass = "grayLightBk";
    protected static readonly string CorrectClass = "successLightBk";
    protected static readonly string TooHighClass = "warnMedBk";
    protected static readonly string TooLowClass = "secondaryMedBk";
    protected static readonly string PendingClass = "grayLightBk";
    /// <summary>
    /// ResetLabelClass uses this list to clear whatever state class a label was last given.
    /// </summary>
    protected static readonly string[] AllClasses = new[]
    {
        PlayingContainerClass, InactiveContainerClass, AnsweringContainerClass,
        FutureContainerClass, CorrectClass, TooHighClass, TooLowClass, PendingClass
    };
    
    protected NoteController(ChordleAttempt attempt, VisualElement root)
        : base(attempt.Context, root.Q("chord"))
    {
        Attempt = attempt;
        // Fixed at five slots, so a chord with more notes shows only its first five.
        Labels = new[]
        {
            new NoteLabelController(Context, Q<VisualElement>("note1")),
            new NoteLabelController(Context, Q<VisualElement>("note2")),
            new NoteLabelController(Context, Q<VisualElement>("note3")),
            new NoteLabelController(Context, Q<VisualElement>("note4")),
            new NoteLabelController(Context, Q<VisualElement>("note5")),
        };
        Superscript = Q<Label>("superscript");
        foreach (var lab in Labels)
        {
            ResetLabelClass(lab.Root);
        }
    }
    

    protected virtual bool DisplayAsNumbers => false;

    protected virtual string GetSuperscript() => null;

    protected virtual void UpdateNoteLabel(int i, TNote note, NoteLabelController label)
    {
        label.ItemData = GetNoteText(i, note);
    }
    
    public override void RenderData()
    {
        UpdateLabels();
    }

    /// <summary>
    /// Number mode passes only the note name, so the octave is dropped; name mode passes the full
    /// pitch.
    /// </summary>
    protected NoteLabelText GetNotePitchText(NotePitch pitch)
        => DisplayAsNumbers
            ? NoteLabelText.ForRomanNumerals(KeySignature, pitch.NoteName)
            : NoteLabelText.ForProperName(KeySignature, pitch);
    
    private void UpdateLabels()
    {
        var notes = GetNotes();
        for (int i = 0; i < Labels.Length; i++)
        {
            // Slots beyond the note count are hidden. For example, a three-note chord shows note1
            // to note3 and hides note4 and note5.
            if (i >= notes.Count)
            {
                Labels[i].IsVisible = false;
            }
            else
            {
                UpdateNoteLabel(i, notes[i], Labels[i]);
                Labels[i].IsVisible = true;
            }
        }

        var superText = GetSuperscript();
        // The text is wrapped in a rich-text sup tag. A null superscript clears the text and takes
        // the element out of layout.
        Superscript.text = superText == null
            ? ""
            : $"<sup>{superText}</sup>";
        Superscript.style.display = superText != null 
            ? DisplayStyle.Flex
            : DisplayStyle.None;
    }
}

public abstract class GradedNoteController : NoteController<GradedNote>
{
    public ChordleChord Chord { get; }
    public override KeySignature KeySignature => Chord.KeySignature;

    public GradedNoteController(ChordleAttempt attempt, ChordleChord chord, VisualElement root)
        : base(attempt, root)
    {
        Chord = chord;
    }
    
    protected override NoteLabelText GetNoteText(int i, GradedNote note)
    {
        return GetNotePitchText(note.ExpectedNote.Pitch);
    }
    
    /// <summary>
    /// Follows the timer: as the current beat reaches each repeat, the chord shows that repeat's
    /// mark.
    /// </summary>
    protected override System.Collections.Generic.List<GradedNote> GetNotes()
        => Chord.GetCurrentMark().GradedNotes;
}

public class QuestionController : TuneUiItemController<ChordleAttempt>
{
    private readonly VisualTreeAsset _template;
    private readonly System.Collections.Generic.List<QuestionNoteController> _notes = new();
    
    public QuestionController(ChordleAttempt attempt, VisualElement root, VisualTreeAsset noteTemplate) 
        : base(attempt.Context, root)
    {
        _template = noteTemplate;
        ItemData = attempt;
    }

    public void Update(decimal dt)
    {
    }

    public async UniTask PlayAll(CancellationToken cancel)
    {
        // Yields before the first chord, so a caller that fires this and forgets it returns before
        // any note switches to playing.
        await UniTask.Yield();
        foreach (var note in _notes)
        {
            // Checked before each chord, so a cancel or disposal stops the sequence between
            // chords. The chord that is already playing receives the token itself.
            if (IsDisposed || cancel.IsCancellationRequested)
                break;
            await note.Play(cancel);
        }
    }

    public void OnCompleted()
    {
        foreach (var note in _notes)
        {
            note.OnCompleted();
        }
    }

    
    public override void RenderData()
    {
        base.RenderData();
        
        // Rebuilds from scratch: old note views and controllers are dropped, and one view per
        // chord is made from the template. Each view keeps its chord index so the first chord can
        // be treated differently.
        Root.RemoveAllChildren();
        _notes.Clear();
        if (ItemData == null) return;
        for (int i = 0; i < ItemData.Chords.Count; i++)
        {
            var chord = ItemData.Chords[i];
            var template = _template.Instantiate();
            _notes.Add(AddController(
                new QuestionNoteController(
                    i, 
                    ItemData, 
                    chord, 
                    template.contentContainer)));
            Root.Add(template.contentContainer);
        }
    }
}

public class QuestionNoteController : GradedNoteController
{
    private PromptSynth MidiSynth => Tune.AudioVideo.Prompt;
    private int? _repeatIndex;
    private bool _isDone = false;
    private int _chordIdx;
    
    protected override string GetSuperscript()
    {
        // While a repeat plays, this shows that repeat's 1-based number; otherwise it shows the
        // total. For a chord played 3 times, the second repeat shows x2 and idle shows x3. A chord
        // played once gets no superscript.
        return Chord.PlayCount > 1 ? $"x{_repeatIndex ?? Chord.PlayCount}" : null;
    }

    protected override bool DisplayAsNumbers => true;

    public bool IsPlaying
    {
        get => Root.ClassListContains(PlayingContainerClass);
        // Switches the root between the playing and inactive background classes.
        set => VisualElements.SetActiveClass(
            Root, value, PlayingContainerClass, InactiveContainerClass);
    }

    public QuestionNoteController(
        int idx,
        ChordleAttempt attempt, 
        ChordleChord chord, 
        VisualElement root)
    : base(attempt, chord, root)
    {
        IsPlaying = false;
        _chordIdx = idx;
        foreach (var lab in Labels)
        {
            lab.IsDarkBackground = true;
        }
    }
    
    protected override NoteLabelText GetNoteText(int i, GradedNote note)
    {
        // Before completion only the first chord shows note names, as a reference, and the rest
        // are blank. After completion the base text is used, shown as Roman numerals because
        // DisplayAsNumbers is true.
        if (!_isDone)
        {
            if (_chordIdx != 0)
                return NoteLabelText.Blank;
            return NoteLabelText.ForProperName(KeySignature, note.ExpectedNote.Pitch);
        }
        return base.GetNoteText(i, note);
    }

    public void OnCompleted()
    {
        _isDone = true;
        RenderData();
    }
    
    private async UniTask PlayNotes(int repeatIdx, CancellationToken ct)
    {
        _repeatIndex = repeatIdx + 1;
        IsPlaying = true;
        RenderData();
        // Without a synth the warning is logged and the repeat ends at once, so the loop in Play
        // runs on without waiting.
        if (MidiSynth != null)
        {
            await MidiSynth.PlayNotesParallel(
                Attempt.Grade.Timer.CurrentTempo,
                ct,
                Chord.SoundedNotes.Select(n => n.ExpectedNote).ToArray());
        }
        else
        {
            ZContexts.Warning(Log, "[CHORDLE] no synth for prompt!");
        }
        _repeatIndex = null;
    }

    public async UniTask Play(CancellationToken? ct = null)
    {
        IsPlaying = true;
        var cancelToken = ct ?? CancellationToken.None;
        ZContexts.Debug(Log, "[CHORDLE] SFX {chord}", Chord);
        // Plays the chord once per mark and checks the token before each repeat.
        for (int i = 0; i < Chord.PlayCount; i++)
        {
            if (cancelToken.IsCancellationRequested) break;
            await PlayNotes(i, cancelToken);
        }
        IsPlaying = false;
        RenderData();
    }
}

public class RevealChordController : NoteController<NotePitch>
{
    private readonly System.Collections.Generic.List<NotePitch> _pitches;
    public NotePitch Pitch => _pitches.First();
    protected override bool DisplayAsNumbers => false;
    public override KeySignature KeySignature { get; }
    public bool HasPrimary { get; }
    public bool HasSecondary { get; }
    public bool IsWithinScale { get; }

    public RevealChordController(
        ScoreChunk chunk,
        ChordleAttempt attempt,
        NotePitch pitches,
        VisualElement root,
        bool isPrimary)
        : base(attempt, root)
    {
        // Holds exactly one pitch, so only the first slot is ever shown.
        _pitches = new System.Collections.Generic.List<NotePitch> { pitches };
        var sig = attempt.StartingKeySignature;
        KeySignature = attempt.StartingKeySignature;
        HasPrimary = isPrimary;
        HasSecondary = !isPrimary;
        // True when the pitch's note name is one of the starting key's scale note names.
        IsWithinScale = sig.Scale.NoteNames.Contains(Pitch.NoteName);
    }

    protected override NoteLabelText GetNoteText(int i, NotePitch note)
    {
        return NoteLabelText.ForProperName(KeySignature, note);
    }
    
    protected override System.Collections.Generic.List<NotePitch> GetNotes()
        => _pitches;    
}
}
