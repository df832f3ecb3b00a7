/*
 * Grades an improvised performance and describes the harmony a player can improvise over. Apply
 * walks the played notes. For each one it finds the bar, classifies the note's pitch class against
 * that bar's chord and scale, and measures its start against the nearest beat on a grid built from
 * the other parts' notes. It then writes the totals into the attempt. SafeNotes and PracticeScale
 * read the same harmony for display: one lists pitches across a range of octaves, and the other
 * spells each chord's scale as text. Classify, ChordMode and Blues serve all three, so changing
 * how a chord's scale is chosen changes grading and hints together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using static Veldetro.Core.Grading.Graded.Grading;
using Chords = Veldetro.Core.Skills.Chords;

namespace Veldetro.Core.Grading.Improv;

// An improvisation has no expected pitches to match, so the grade is built from harmonic fit instead:
// * accuracy is how the player's notes sit on the current chord and scale,
// * the timing attack is measured against the song's own grid rather than against a target note.
// There are no outstanding notes, so they don't count against the grade.
public static class ImprovGrader
{
    /// <summary>
    /// Inclusive octave range that SafeNotes spans; octave 4 with pitch class 7, for instance,
    /// becomes semitone 4 * 12 + 7 = 55.
    /// </summary>
    public const ushort SafeOctaveMin = 2;
    public const ushort SafeOctaveMax = 6;

    // Grades a player's notes against the part's current harmony and the song's note grid.
    public static void Apply(GradedAttempt attempt, PlayedNote[] notes)
    {
        ScorePart part = attempt.ExpectedScorePart;
        // Built once per call; an empty grid, as when every other part is an improv solo or holds
        // only rests, leaves the timing attack at zero.
        List<long> grid = Grid(part.Score);
        double fitSum = 0d;
        decimal attackSum = decimal.Zero;
        int attackCount = 0;
        uint hits = 0;
        foreach (PlayedNote note in notes)
        {
            int bar = BarAt(part, note.TimeStart);
            Fit fit = Classify(part, bar, note.Semitone);
            // Every note adds its weight, so Accuracy below is the mean weight over all notes, not
            // over hits alone.
            fitSum += ImprovFit.Weight(fit.Tone);
            // Chord tones and scale tones both count as hits; only outside tones do not.
            if (fit.Tone != ImprovToneFit.Outside) hits++;
            if (grid.Count > 0)
            {
                long beat = Nearest(part, grid, note.TimeStart);
                // The offset is signed, so early and late notes can cancel in the average; a note
                // 0.02 after its nearest grid beat adds +0.02.
                attackSum += note.TimeStart - part.GetTimeOfBeatNumber(beat);
                attackCount++;
            }
        }

        attempt.NoteCount = (uint)notes.Length;
        attempt.NotesHit = hits;
        attempt.NotesExtra = 0;
        // An empty performance gets zero accuracy instead of a division by zero.
        attempt.Accuracy = notes.Length == 0 ? (short)0 : IZ.Core.Data.Bips.FromFraction(fitSum / notes.Length);
        attempt.TimingAttack = attackCount == 0 ? decimal.Zero : attackSum / attackCount;
        attempt.TimingRelease = decimal.Zero;
        // Every timing field is assigned before ComputeTiming is called, and Dynamics is set
        // before ComputeScore.
        attempt.ComputeTiming(attempt.Options);
        attempt.Dynamics = 10000;
        attempt.ComputeScore(attempt.Options);
    }

    // * The notes worth reaching for at a bar - the chord's and the scale's - along the safe
    //   octaves, lowest to highest, as playable pitches.
    public static List<NotePitch> SafeNotes(ScorePart part, int bar)
    {
        // With no score or a negative bar, the result is an empty list rather than an error.
        if (part.Score == null || bar < 0) return new List<NotePitch>();

        long measure = part.GetTempo(0).MeasureBeatDuration;
        // Past the part's end there is nothing to list: with a measure of 4 and a BeatDuration of
        // 32, bar 8 starts at beat 32 and returns empty; a BeatDuration of zero or less skips this
        // check.
        if (bar * measure >= part.BeatDuration && part.BeatDuration > 0) return new List<NotePitch>();

        // Semitone 0 only fills the parameter; the tone it yields is ignored, and only the chord
        // and scale sets are used.
        Fit fit = Classify(part, bar, 0);
        // The union merges pitch classes shared by the chord and the scale, so each appears once
        // per octave.
        HashSet<int> classes = new HashSet<int>(fit.Chord);
        classes.UnionWith(fit.Scale);

        List<NotePitch> notes = new List<NotePitch>();
        for (ushort octave = SafeOctaveMin; octave <= SafeOctaveMax; octave++)
        foreach (int pitchClass in classes.OrderBy(c => c))
            notes.Add(NotePitch.FromSemitoneNumber(part.Context, (short)(octave * 12 + pitchClass)));
        return notes;
    }

    /// <summary>
    /// Returns one blues sentence for blues-genre songs; otherwise it returns one entry per chord
    /// span in beat order, or an empty string when there is no score or no chord.
    /// </summary>
    public static string PracticeScale(ScorePart part)
    {
        if (part.Score == null) return "";

        // The key is read at beat 0 only, so a later key change does not alter these hints.
        KeySignature key = part.GetKeySignature(0);
        if (part.Score.Genres.HasFlag(MusicGenre.Blues))
            return "The scale is " + key.NoteName.ToNoteString() + " blues: " + BluesNames(key) + ".";

        // * Each chord can take a different mode, so each is named instead of collapsed into one
        //   key-wide spelling.
        List<string> entries = new List<string>();
        foreach (HarmonySpan span in part.Spans.OfType<HarmonySpan>().OrderBy(s => s.BeatNumber))
        {
            Chords.Chord chord = span.Root;
            if (chord == null) continue;

            SongKeyMode mode = ChordMode(chord, key);
            Scale spelling = Scale.FromKeyMode(chord.RootNote, mode);
            string notes = string.Join(" ", spelling.Notes.Select(n => n.ToNoteString()));
            // The span's display text labels the entry when present; otherwise the chord's root
            // name does.
            string label = string.IsNullOrEmpty(span.DisplayText) ? chord.RootNote.ToNoteString() : span.DisplayText;
            entries.Add(label + " takes " + chord.RootNote.ToNoteString() + " " + mode.ToString().ToLowerInvariant()
                + " (" + notes + ")");
        }
        return entries.Count == 0 ? "" : string.Join(". ", entries) + ".";
    }

    /// <summary>
    /// Picks the mode for a chord's scale: Mixolydian when the root lies a fifth above the key,
    /// otherwise Dorian for minor chords and Ionian for the rest.
    /// </summary>
    private static SongKeyMode ChordMode(Chords.Chord chord, KeySignature key)
    {
        // The double modulo keeps the difference within 0 to 11 even when the root's value is
        // below the key's: 2 - 7 = -5, -5 % 12 = -5, then (-5 + 12) % 12 = 7.
        if ((((int)NoteProperNames.ToNoteName(chord.RootNote) - (int)NoteProperNames.ToNoteName(key.NoteName)) % 12 + 12) % 12
            == MusicIntervals.SumSemitoneIntervals(MusicInterval.Fifth)) return SongKeyMode.Mixolydian;
        return chord.Quality == Chords.ChordQuality.Minor ? SongKeyMode.Dorian : SongKeyMode.Ionian;
    }

    /// <summary>
    /// Lists the blues scale from the key's tonic as note names, using flats or sharps to match the
    /// key.
    /// </summary>
    private static string BluesNames(KeySignature key)
    {
        int tonic = (int)key.NoteName.ToNoteName();
        bool flats = PrefersFlats(key.NoteName);
        List<string> names = new List<string>();
        foreach (short interval in MusicIntervals.ToSemitonePattern(ScaleIntervals.Blues))
        {
            // A positive multiple of 12 would repeat the tonic's name, so it is skipped.
            if (interval > 0 && interval % 12 == 0) continue;
            names.Add(Spell((NoteName)((tonic + interval) % 12), flats).ToNoteString());
        }
        return string.Join(", ", names);
    }

    /// <summary>
    /// F belongs in this set because its major key is written with a flat.
    /// </summary>
    private static bool PrefersFlats(NoteProperName key) => key is NoteProperName.CFlat or NoteProperName.DFlat or NoteProperName.EFlat
        or NoteProperName.F or NoteProperName.GFlat or NoteProperName.AFlat or NoteProperName.BFlat;

    /// <summary>
    /// Chooses a spelling from the enum name's text: a natural name wins outright, then the
    /// accidental the key prefers, then whichever accidental exists, then the first option.
    /// </summary>
    private static NoteProperName Spell(NoteName pitch, bool flats)
    {
        List<NoteProperName> options = NoteNames.GetPossibleNoteProperNames(pitch, false);
        NoteProperName? plain = null, flat = null, sharp = null;
        foreach (NoteProperName name in options)
        {
            string text = name.ToString();
            if (text.IndexOf("Flat", StringComparison.Ordinal) >= 0) flat = name;
            else if (text.IndexOf("Sharp", StringComparison.Ordinal) >= 0) sharp = name;
            else plain = name;
        }
        if (plain.HasValue) return plain.Value;
        if (flats && flat.HasValue) return flat.Value;
        if (!flats && sharp.HasValue) return sharp.Value;
        return flat ?? sharp ?? options[0];
    }

    /// <summary>
    /// Maps a time to a bar index in whole measures of the first tempo: beat 9 with a 4-beat
    /// measure gives bar 2.
    /// </summary>
    private static int BarAt(ScorePart part, decimal time)
    {
        long measure = part.GetTempo(0).MeasureBeatDuration;
        // A measure length of zero or less would divide by zero below, so every time maps to bar
        // 0.
        if (measure <= 0) return 0;
        // * GetBeatAtTime is -1 for a time before the song starts, which would otherwise grade a
        //   lead-in note against the wrong harmony.
        long beat = part.GetBeatAtTime(time);
        if (beat < 0) beat = 0;
        return (int)(beat / measure);
    }

    /// <summary>
    /// Carries both pitch-class sets along with the tone, so SafeNotes can reuse them without
    /// classifying again.
    /// </summary>
    private readonly struct Fit
    {
        public Fit(ImprovToneFit tone, HashSet<int> chord, HashSet<int> scale)
        {
            Tone = tone;
            Chord = chord;
            Scale = scale;
        }

        public ImprovToneFit Tone { get; }
        public HashSet<int> Chord { get; }
        public HashSet<int> Scale { get; }
    }

    // * The harmony around a bar: the chord sounding over it, and the scale it is spelled over.
    //   Blues backdrop songs are read against the blues scale rather than a derived one.
    private static Fit Classify(ScorePart part, int bar, short semitone)
    {
        long measure = part.GetTempo(0).MeasureBeatDuration;
        // The harmony is read at the bar's first beat, so a chord change in the middle of a bar is
        // not seen.
        long beat = Math.Max(0, bar) * measure;

        // A span containing the beat is preferred; a span starting on it is the fallback.
        Chords.Chord chord = (part.GetSpansContainingBeat<HarmonySpan>(beat).FirstOrDefault()
            ?? part.GetSpansOnBeat<HarmonySpan>(beat).FirstOrDefault())?.Root;

        HashSet<int> chordClasses = new HashSet<int>();
        if (chord != null)
            foreach (NoteProperName name in chord.Notes) chordClasses.Add((int)name.ToNoteName());

        KeySignature key = part.GetKeySignature(beat);
        HashSet<int> scaleClasses = part.Score.Genres.HasFlag(MusicGenre.Blues) ? Blues(key)
            : chord == null ? Blues(key) // * No chord symbol gives no mode to derive: play it as the blues key.
            : Classes(Scale.FromKeyMode(chord.RootNote, ChordMode(chord, key)));

        // Folds negative semitones into 0 to 11 as well: -1 gives ((-1 % 12) + 12) % 12 = 11.
        int pitchClass = ((semitone % 12) + 12) % 12;
        // Chord tones are checked first, so a pitch in both sets counts as a chord tone.
        ImprovToneFit tone = chordClasses.Contains(pitchClass) ? ImprovToneFit.ChordTone
            : scaleClasses.Contains(pitchClass) ? ImprovToneFit.ScaleTone
            : ImprovToneFit.Outside;
        return new Fit(tone, chordClasses, scaleClasses);
    }

    private static HashSet<int> Blues(KeySignature key)
    {
        HashSet<int> classes = new HashSet<int>();
        int tonic = (int)key.NoteName.ToNoteName();
        // Each sum wraps into one octave: tonic 10 plus interval 6 gives class 4.
        foreach (short interval in MusicIntervals.ToSemitonePattern(ScaleIntervals.Blues))
            classes.Add((tonic + interval) % 12);
        return classes;
    }

    private static HashSet<int> Classes(Scale scale)
    {
        HashSet<int> classes = new HashSet<int>();
        foreach (NoteName name in scale.NoteNames) classes.Add((int)name);
        return classes;
    }

    /// <summary>
    /// Collects each distinct non-rest note beat from every part that is not an improv solo, sorted
    /// ascending for Nearest.
    /// </summary>
    private static List<long> Grid(Score score)
    {
        List<long> beats = new List<long>();
        foreach (ScorePart part in score.Parts)
        {
            if (part.IsImprovSolo) continue;
            foreach (Note note in part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes))
            {
                if (note.Flags.HasFlag(NoteFlag.Rest) || beats.Contains(note.BeatNumber)) continue;
                beats.Add(note.BeatNumber);
            }
        }
        beats.Sort();
        return beats;
    }

    /// <summary>
    /// Returns the grid beat whose time is closest; on a tie the earlier beat in the sorted list
    /// wins, since only a strictly smaller distance replaces the current best.
    /// </summary>
    private static long Nearest(ScorePart part, List<long> grid, decimal time)
    {
        long best = grid[0];
        decimal bestDistance = -1; // * set on the first candidate
        foreach (long beat in grid)
        {
            decimal distance = Math.Abs(time - part.GetTimeOfBeatNumber(beat));
            if (bestDistance < 0 || distance < bestDistance)
            {
                bestDistance = distance;
                best = beat;
            }
        }
        return best;
    }
}
