/*
 * Models the chords of a Chordle question. A ChordleChord groups one or more graded marks into a
 * chord that repeats. Each ChordleMark wraps one graded mark, links to the previous and next
 * repeat, and keeps its notes sorted by pitch. The chord's beat span, taken from its marks, is
 * compared with the grade timer's current beat to tell whether it is past, active or future, and
 * which mark is current.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Core;
using Veldetro.Core.Grading.Desires;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Sections;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Chordle
{
public class ChordleChord : TransientObject, IBeatSpan
{
    public KeySignature KeySignature { get; }
    public int PlayCount => ChordleMarks.Count;
    /// <summary>
    /// Taken from the first mark, so playback sounds the first mark's notes for every repeat.
    /// </summary>
    public List<GradedNote> SoundedNotes => ChordleMarks.First().GradedNotes;
    public long BeatNumber => ChordleMarks.Min(m => m.BeatNumber);
    public long LastBeat => ChordleMarks.Max(m => m.BeatNumber);
    /// <summary>
    /// Inclusive span: marks at beats 4, 6 and 8 give BeatNumber 4, LastBeat 8 and a duration of 5.
    /// </summary>
    public long BeatDuration => LastBeat-BeatNumber+1;
    private List<ChordleMark> ChordleMarks { get; } = new();
    public ChordleAttempt Attempt { get; }

    public ChordleMark MarkAtBeat(long beat)
    {
        var idx = MarkIndexOfBeat(beat);
        if (idx < 0 || idx >= ChordleMarks.Count)
        {
            ZContexts.Warning(Log, "[MARK] beat {b} has index {i} but count is {count}", beat, idx, ChordleMarks.Count);
        }
        return ChordleMarks[idx];
    }

    public long CurrentBeat => Attempt.Grade.Timer.CurrentBeatBounded;
    public bool IsActive => !IsFuture && !IsPast;
    public bool IsFuture => BeatNumber > CurrentBeat;
    public bool IsPast => LastBeat < CurrentBeat;
    public bool IsCorrect =>
        ChordleMarks.All(m => m.IsCorrect);

    public ChordleMark GetCurrentMark()
    {
        return MarkAtBeat(CurrentBeat);
    }
    
    public int GetCurrentMarkIndex()
    {
        return MarkIndexOfBeat(CurrentBeat);
    }

    /// <summary>
    /// Any beat up to the first mark maps to index 0. Otherwise the result is the last mark in the
    /// list whose beat is at or before the given beat. For marks at 4, 6 and 8, beat 7 gives index
    /// 1.
    /// </summary>
    public int MarkIndexOfBeat(long beat)
    {
        if (beat <= ChordleMarks.First().BeatNumber)
            return 0;
        return ChordleMarks
            .FindLastIndex(m => m.BeatNumber <= beat);
    }

    public uint Hash { get; }
    
    /// <summary>
    /// The first mark is added here, so the mark list is never empty and First, Min and Max always
    /// find an element.
    /// </summary>
    public ChordleChord(KeySignature keySignature, GradedMark mark, ChordleAttempt attempt)
        : base(mark.Context)
    {
        KeySignature = keySignature;
        ChordleMarks.Add(new ChordleMark(keySignature, mark));
        Hash = mark.ExpectedMark.GetPlayableHash();
        Attempt = attempt;
    }

    public void AddGradedMark(GradedMark mark)
    {
        // Each new mark is chained to the last one added, which builds the PriorRepeat and
        // NextRepeat links.
        ChordleMarks.Add(new ChordleMark(KeySignature, mark, ChordleMarks.Last()));
    }
}

public class ChordleMark : TransientObject
{
    private GradedMark GradedMark { get; }
    public ChordleMark PriorRepeat { get; }
    public ChordleMark NextRepeat { get; private set; }
    public uint Hash { get; }
    public long BeatNumber => GradedMark.ExpectedMark.BeatNumber;
    public List<GradedNote> GradedNotes { get; }
    public List<Veldetro.Core.Recording.PlayedNote> ExtraNotes => GradedMark.ExtraNotes;
    /// <summary>
    /// A mark counts as correct once every expected note has been hit; a mark with no notes also
    /// counts as correct (0 &gt;= 0).
    /// </summary>
    public bool IsCorrect => GradedMark.NotesHit >= GradedMark.NoteCount; 
    
    public ChordleMark(KeySignature key, GradedMark mark, ChordleMark prior = null)
    :base(mark.Context)
    {
        GradedMark = mark;
        PriorRepeat = prior;
        if (prior != null)
        {
            prior.NextRepeat = this;
        }

        Hash = mark.ExpectedMark.GetPlayableHash();
        // ToList copies the list, so the sort leaves the graded mark's own list untouched. Notes
        // are ordered from low to high by semitone number.
        GradedNotes = mark.GradedNotes.ToList();
        GradedNotes.Sort((a, b) => a.ExpectedNote.Pitch.ToSemitoneNumber()
                .CompareTo(b.ExpectedNote.Pitch.ToSemitoneNumber()));
    }
}
}
