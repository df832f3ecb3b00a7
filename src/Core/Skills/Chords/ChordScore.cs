/*
 * Rates how well the notes played in a set of marks fit one chord. Notes are grouped by beat, each
 * chord tone earns a weighted credit, and each stray tone or unplayed chord tone costs two points.
 * The net is scaled by the boost, divided by the note count, and adjusted when the third or fifth
 * is absent.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;

namespace Veldetro.Core.Skills.Chords;

using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Intervals;

internal class ChordScore : TransientObject, IAmInternal
{
    public IChord Chord { get; }
    public double Score { get; }

    public int Positive { get; }
    public int Missing { get; }
    public int Extra { get; }
    public int RootScore { get; }

    public List<Mark> Marks { get; }

    public List<Note> Notes { get; }

    public List<long> BeatNumbers { get; }

    public ChordScore(IChord chord, double scoreBoost, params Mark[] marks) : base(null)
    {
        Chord = chord;
        Marks = marks.ToList();
        Notes = Marks.SelectMany(m => m.PlayedNotes).ToList();
        var chordRoot = chord.RootNote.ToNoteName();
        var chordNotes = chord.Interval.ToSemitonePattern()
            .Select(s => chordRoot.AddSemitones(s))
            .ToList();

        // Notes flagged as tied to a prior note are left out of each beat's list, so they earn no
        // credit and count as no extra, but Notes still holds them for the divisor.
        var distinctByBeat = Marks.GroupBy(m => m.BeatNumber).ToDictionary(m => m.Key, m=>m.SelectMany(a=>a.PlayedNotes).Where(n=>!n.Flags.IsTiedToPriorNote()).ToList());
        BeatNumbers = distinctByBeat.Keys.ToList();
        BeatNumbers.Sort();
        // With zero or one note there is nothing to judge, so Score and all tallies stay 0, though
        // BeatNumbers is already filled.
        if (Notes.Count <= 1)
        {
            Score = 0;
            return;
        }

        var missingNotes = chordNotes.Select(c => c).ToList();

        foreach (var beatNumber in BeatNumbers)
        {
            foreach (var note in distinctByBeat[beatNumber])
            {
                // The weight is the number of scored beats the note spans times the staff id plus
                // one; e.g. a note spanning two beats with staff id 1 weighs 2 × 2 = 4.
                var factor = distinctByBeat.Keys.Count(m => note.ContainsBeatNumber(m));
                factor *= (int)note.MarkMeasureStaffId + 1;
                if (chordNotes.Contains(note.Pitch.NoteName))
                {
                    Positive += factor;
                    // Remove drops one occurrence only, so hitting a chord tone twice does not
                    // lower Missing further.
                    missingNotes.Remove(note.Pitch.NoteName);
                    if (chordNotes.First() == note.Pitch.NoteName)
                    {
                        RootScore += factor;
                    }
                }
                else
                {
                    Extra++;
                }
            }
        }

        Missing = missingNotes.Count;
        var badScore = Extra * 2 + Missing * 2;
        // Example: boost 1, four notes, Positive 4, one Extra and nothing missing gives 1 × (4 −
        // 2) / 4 = 0.5 before the third and fifth adjustments.
        Score = scoreBoost * (Positive - badScore) / Notes.Count;

        if (Notes.All(n => n.Pitch.NoteName != chord.ThirdNote()))
        {
            Score *= 0.7;
        }

        if (Notes.All(n => n.Pitch.NoteName != chord.FifthNote()))
        {
            Score *= 0.9;
        }

        if (chord.Interval.IsExtended() && missingNotes.Count == 1 && Extra == 0)
        {
            Score *= 1.05;
        }
    }

    public override string ToString() => $"{Score} ({Notes.Count}x = {Positive} - {Extra} - {Missing})";
}
