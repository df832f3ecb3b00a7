/*
 * Lays out a score as measure slices arranged into rows and answers horizontal and vertical
 * position queries against that layout. The constructor does all the work in a fixed order. It
 * sizes each registered measure slice and indexes its note frames and hidden rests. It then breaks
 * the slices into rows, either with a balanced line breaker or by greedy width. Next it
 * distributes spans across the rows, scales the rows, marks the outline as sized and finalizes row
 * sizes. Beat positions are read from beat slices' local x offsets, interpolated linearly between
 * neighbouring beats, and cached per beat number.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Concepts;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class ScoreOutline
{
    /// <summary>
    /// Lookups below use FindLastIndex and LastOrDefault with BeatNumber &lt;= beat, so they rely
    /// on this list being in ascending beat order.
    /// </summary>
    public List<MeasureRow> MeasureRows { get; } = [];
    public List<MeasureSlice> MeasureSlices { get; } = [];

    public EngravingOptions Options
    {
        get;
        private set;
    }

    public List<ScorePart> Parts
    {
        get;
        private set;
    }

    public BeatRange CoverBeatRange { get; private set; }
    public BeatRange PreviewBeatRange { get; private set; }

    /// <summary>
    /// Keyed by note uuid and filled in the constructor from every note frame of every measure
    /// slice.
    /// </summary>
    private readonly Dictionary<string, NoteFrame> _noteFrames = new();
    /// <summary>
    /// Uuids of hidden rests; GetNote reports these as null instead of returning their frame.
    /// </summary>
    private readonly HashSet<string> _hiddenNotes = new();
    /// <summary>
    /// Set only after rows are scaled; position queries throw until then.
    /// </summary>
    private bool _sized;
    /// <summary>
    /// Cache of GetPositionOfBeat results; it is filled but never cleared.
    /// </summary>
    private readonly ConcurrentDictionary<long, float> _beatPositions = new();

    /// <summary>
    /// Returns null for a null or unknown uuid and, unlike GetNote, does not filter hidden rests.
    /// </summary>
    public NoteFrame? TryGetNote(string? noteUuid) => !(noteUuid != null && _noteFrames.TryGetValue(noteUuid, out var nt)) ? null : nt;

    public bool IsHiddenNote(string? noteUuid) => noteUuid != null && _hiddenNotes.Contains(noteUuid);

    /// <summary>
    /// Returns null for a null uuid or a hidden rest and throws for any other uuid without a frame.
    /// </summary>
    public NoteFrame? GetNote(string? noteUuid)
    {
        if (noteUuid == null) return null;
        if (_hiddenNotes.Contains(noteUuid)) return null;
        if (!_noteFrames.ContainsKey(noteUuid)) throw new SystemException("Note not found: " + noteUuid);

        return _noteFrames[noteUuid];
    }

    private readonly ConcurrentDictionary<ScorePart,List<OctaveSpan>> _octaveSpans = new ConcurrentDictionary<ScorePart, List<OctaveSpan>>();

    /// <summary>
    /// Each part's octave spans are collected once, on first request.
    /// </summary>
    internal List<OctaveSpan> GetOctaveSpans(ScorePart part) => _octaveSpans.GetOrAdd(part, static p => p.GetSpansOfType<OctaveSpan>());

    /// <summary>
    /// Negative beats clamp to 0, and beats before the first slice fall back to the first slice and
    /// its first beat slice. Example: with measures starting at 0, 4 and 8, beat 6 resolves to the
    /// measure at 4. Throws if there are no slices.
    /// </summary>
    public BeatSlice GetBeatSlice(long beatNumber)
    {
        beatNumber = Math.Max(beatNumber, 0);

        var slice = MeasureSlices.LastOrDefault(b => b.BeatNumber <= beatNumber) ?? MeasureSlices.First();
        return slice.BeatSlices.LastOrDefault(bs => bs.BeatNumber <= beatNumber) ?? slice.BeatSlices.First();
    }

    /// <summary>
    /// Handles beats at or past the end of a given measure, such as a mark placed on its end beat,
    /// by interpolating among that measure's trailing beat slices. Unknown measures, beats inside
    /// the measure and measures without such trailing slices use GetPositionOfBeat instead.
    /// </summary>
    public float GetPositionOfBeatIn(long measureIndex, long beatNumber)
    {
        long m = measureIndex;

        if (!_measureSlicesByIndex.TryGetValue((int)m, out var slice))
            return GetPositionOfBeat(beatNumber);

        if (beatNumber < slice.GetBeatEndNumber() || slice.BeatSlices.All(bs => bs.BeatNumber < slice.GetBeatEndNumber()))
            return GetPositionOfBeat(beatNumber);

        if (!_sized) throw new SystemException("Unsized");


        var firstBeat = slice.BeatSlices.LastOrDefault(bs => bs.BeatNumber <= beatNumber);
        var x = firstBeat?.LocalX ?? 0;
        var secondBeat = slice.BeatSlices.FirstOrDefault(bs => bs.BeatNumber > beatNumber);
        // Example: beat slices at beat 4 (LocalX 10) and beat 8 (LocalX 30), beat 6 gives 10 + 20
        // * 2 / 4 = 20.
        if (firstBeat != null && secondBeat != null && firstBeat.BeatNumber < beatNumber)
            x += ((float)secondBeat.LocalX - (float)firstBeat.LocalX) * (float)(beatNumber - firstBeat.BeatNumber) / (float)(secondBeat.BeatNumber - firstBeat.BeatNumber);
        
        return slice.FirstBeatX + x;
    }

    public float GetPositionOfMark(Mark mark) => GetPositionOfBeatIn(mark.MeasureId, mark.BeatNumber);

    /// <summary>
    /// Returns the x just past the last beat slice strictly before the beat, one note glyph wide,
    /// or null when no measure or beat slice precedes it.
    /// </summary>
    public float? GetEndOfNotesBefore(long beatNumber)
    {
        var measureIndex = MeasureSlices.FindLastIndex(b => b.BeatNumber < beatNumber);
        if (measureIndex < 0) return null;

        var measureSlice = MeasureSlices[measureIndex];
        var lastBeat = measureSlice.BeatSlices.LastOrDefault(bs => bs.BeatNumber < beatNumber);
        if (lastBeat == null) return null;
        return measureSlice.FirstBeatX + lastBeat.LocalX + Options.GlyphNoteSize.Width;
    }

    /// <summary>
    /// Finds the last measure starting at or before the beat and that measure's last beat slice at
    /// or before it. Between beat slices it interpolates linearly by beat number.
    /// </summary>
    public float GetPositionOfBeat(long beatNumber, bool measureStart = false)
    {
        if (!_sized) throw new SystemException("Unsized");

        // The cache is bypassed for measureStart requests because those may return the measure's
        // left edge instead of its beat position.
        if (!measureStart && _beatPositions.TryGetValue(beatNumber, out var memoPOB)) return memoPOB;
        var measureIndex = MeasureSlices.FindLastIndex(b => b.BeatNumber <= beatNumber);
        var measureSlice = measureIndex < 0 ? MeasureSlices.First() : MeasureSlices[measureIndex];
        // With measureStart, a beat on a measure's first beat maps to the measure's own x rather
        // than to its first note.
        if (measureStart && beatNumber == measureSlice.BeatNumber) return measureSlice.Position.X;

        var firstBeat = measureSlice?.BeatSlices.LastOrDefault(bs => bs.BeatNumber <= beatNumber);
        var x = firstBeat?.LocalX ?? 0;
        var firstBeatNumber = firstBeat?.BeatNumber ?? measureSlice!.BeatNumber;
        if (firstBeatNumber < beatNumber)
        {
            var secondBeat = measureSlice!.BeatSlices.FirstOrDefault(b => b.BeatNumber > beatNumber);
            float secondBeatX = 0;
            // Past the last beat slice, the span runs to the next measure's first beat when that
            // measure is on the same row, otherwise to this measure's last-beat x. In both cases
            // it ends at this measure's end beat. Example: FirstBeatX 100, last beat slice at beat
            // 6 with LocalX 40, measure ending at beat 8, and next measure on the row at
            // FirstBeatX 180: the target is 80, so beat 7 gives 40 + 0.5 * 40 = 60, and the result
            // is 160.
            if (secondBeat == null)
            {
                if (measureIndex + 1 < MeasureSlices.Count && !MeasureSlices[measureIndex + 1].IsNewLine)
                {
                    secondBeatX = MeasureSlices[measureIndex + 1].FirstBeatX - measureSlice!.FirstBeatX;
                }
                else
                {
                    secondBeatX = measureSlice!.LastBeatX - measureSlice.FirstBeatX;
                }
            }
            else
            {
                secondBeatX = secondBeat.LocalX;
            }

            var xDistance = secondBeatX - x;
            var secondBeatNumber = secondBeat?.BeatNumber ?? measureSlice!.GetBeatEndNumber();
            var beatDistance = secondBeatNumber - firstBeatNumber;
            var fraction = (float)(beatNumber - firstBeatNumber) / beatDistance;

            x += fraction * xDistance;
        }

        // The result is cached even when measureStart was requested.
        return _beatPositions[beatNumber] = measureSlice!.FirstBeatX + x;
    }

    /// <summary>
    /// Added directly to staff step counts, so it is measured in the same steps that GetStepY
    /// converts.
    /// </summary>
    private const int StemLenSpaces = 7;

    public float GetStemEndY(Mark mark, bool? stemDown = null, MusicClef? clef = null)
    {
        // An explicit clef overrides the staff's clef at the note's beat.
        int StepsOf(Note n) => clef == null
            ? GetSteps(mark.MeasureStaff, n)
            : ClefSigns.GetStepsAboveBottomLine(clef.Sign, n.NoteLetter, n.NoteOctave);

        var down = stemDown ?? mark.IsStemDown;
        // Pitched notes sorted low to high. A down stem is measured from the lowest note and an up
        // stem from the highest.
        var notes = mark.Notes.Where(n => n.Pitch != null).OrderBy(n => n.Pitch!.ToSemitoneNumber()).ToList();
        // Used when the mark has no notes.
        int stemEndSteps = 2;
        if (notes.Any())
        {
            var endNote = down ? notes.First() : notes.Last();
            var dir = down ? -1 : 1;

            var minimumStemLength = StemLenSpaces;
            // Unbeamed stems grow by 2 steps for each flag beyond the first, ignoring grace notes.
            // Example: three flags give 7 + 4 = 11 steps. If all notes are grace notes, the
            // default of 0 flags adds nothing.
            if (mark.BeamChain == null)
            {
                var flags = mark.Notes.Where(n => !NoteFlags.IsGraceNote(n.Flags)).Select(n => n.BeatFragment.FlagCount()).DefaultIfEmpty().Max();
                minimumStemLength += Math.Max(0, flags - 1) * 2;
            }

            stemEndSteps = StepsOf(endNote) + NoteFrame.GetOttavaSteps(this, mark, endNote.BeatNumber) + dir * minimumStemLength;
        }
        else if (mark.Notes.Any())
        {
            if (down)
            {
                stemEndSteps = mark.Notes.Min(n => StepsOf(n));
            }
            else
            {
                stemEndSteps = mark.Notes.Max(n => StepsOf(n)) + 1;
            }
        }
        return GetStepY(stemEndSteps);
    }

    /// <summary>
    /// Step 1 sits half a line thickness below MeasureHeightAboveBelow, and each further step adds
    /// half of glyph height plus line thickness. Example: 20, 1 and 9 give 20.5 for step 1 and 30.5
    /// for step 3.
    /// </summary>
    internal float GetStepY(int steps) => Options.MeasureHeightAboveBelow + Options.StaffLineThickness / 2 + (steps - 1) * ((Options.GlyphNoteSize.Height + Options.StaffLineThickness) / 2);

    internal int GetSteps(Staff staff, INoteLetterOctave note) => ClefSigns.GetStepsAboveBottomLine(staff.GetClefAtBeat(note.BeatNumber).Sign, note.NoteLetter, note.NoteOctave);

    internal float GetStepY(Staff staff, INoteLetterOctave note) => GetStepY(GetSteps(staff, note));

    /// <summary>
    /// Kept in step with MeasureSlices by EnsureMeasureSlice.
    /// </summary>
    private readonly Dictionary<int, MeasureSlice> _measureSlicesByIndex = new();

    /// <summary>
    /// Throws KeyNotFoundException for an index that was never ensured.
    /// </summary>
    internal MeasureSlice GetMeasureSlice(int m) => _measureSlicesByIndex[m];

    /// <summary>
    /// Every new slice gets the shared MaxTimeScale, so all measures use one horizontal time scale.
    /// </summary>
    internal MeasureSlice EnsureMeasureSlice(int m)
    {
        if (!_measureSlicesByIndex.TryGetValue(m, out var measureSlice))
        {
            measureSlice = new MeasureSlice
            {
                Options = Options,
                MeasureIndex = m,
                TimeScale = MaxTimeScale
            };
            _measureSlicesByIndex.Add(m, measureSlice);
            MeasureSlices.Add(measureSlice);
        }

        return measureSlice;
    }

    private float MaxTimeScale { get; }

    /// <summary>
    /// Spans are sorted by start beat so the row cursor only moves forward. A span anchored on a
    /// note whose mark sits at or past its measure's end goes straight to that measure's row. A
    /// line-splitting span that reaches its row's end is cut there, and the remainder is placed in
    /// a recursive pass.
    /// </summary>
    private void AddSpans(ScorePart part, List<Tuple<SpanBreak, ScorePartSpan>> spans)
    {
        int i = 0;
        var iRow = MeasureRows[i];
        var iRange = iRow.GetScorePartFrame(part).GetBeatRange();

        var spansDeferredBreak = new List<Tuple<SpanBreak, ScorePartSpan>>();
        spans.Sort((a, b) => a.Item1.BeatNumber.CompareTo(b.Item1.BeatNumber));

        foreach (var (spanBreak, span) in
spans)
        {
            if (span is ISpanNotes spanNotes)
            {
                var startMark = TryGetNote(spanNotes.StartId)?.MarkFrame.Mark;
                if (startMark != null && _measureSlicesByIndex.TryGetValue((int)startMark.MeasureId, out var measureSlice))
                {
                    if (startMark.BeatNumber >= measureSlice.GetBeatEndNumber())
                    {
                        var row = MeasureRows.FirstOrDefault(rw => rw.MeasureSlices.Any(s => s.MeasureIndex == startMark.MeasureId));
                        if (row != null)
                        {
                            row.AddSpan(span, spanBreak);
                            continue;
                        }
                    }
                }
            }

            // The row's end beat, capped at the part's end.
            long iCeiling = Math.Min(iRange.GetBeatEndNumber(), part.GetBeatEndNumber());
            while (!iRange.ContainsBeatNumber(spanBreak.BeatRange))
            {
                i++;
                if (i >= MeasureRows.Count)
                {
                    // Past the last row, only a start beyond the part's duration throws; otherwise
                    // the span stays on the last row.
                    if (spanBreak.BeatRange.BeatNumber > part.BeatDuration)
                        throw new SystemException($"[SPAN] out-of-range for all measure rows: {(spanBreak, span)} v. {part.BeatDuration}");
                    i--;
                    break;
                }

                iRow = MeasureRows[i];
                // Consecutive rows must meet within Divisions / 16 beats, and at least 1. Example:
                // 480 divisions allow a gap of 30.
                var overlap = iRow.GetScorePartFrame(part).BeatNumber - iRange.GetBeatEndNumber();
                long frame = Math.Max(1, part.GetTempoAtBeatNumber(iRange.GetBeatEndNumber()).Divisions / 16);
                if (Math.Abs(overlap) > frame) throw new SystemException($"Row {iRange} -> {iRow.GetScorePartFrame(part).GetBeatRange()}");
                iRange = iRow.GetScorePartFrame(part).GetBeatRange();
                iCeiling = Math.Min(iRange.GetBeatEndNumber(), part.GetBeatEndNumber());
            }
            if (!iRange.ContainsBeatNumber(spanBreak.BeatRange))
            {
                // A span starting exactly at the last row's end is dropped silently; any other
                // uncontained span is logged.
                if (iRange.GetBeatEndNumber() != spanBreak.BeatNumber)
                {
                    ZContexts.Warning(Options.Log, "[SPAN] no rows {rows} contain {spanrange} {span} in {dur} {durs}", iRange, spanBreak, span, part.BeatDuration, MeasureSlices.Last().GetBeatEndNumber());
                }
            }
            else
            {
                // Octave and pedal spans that end exactly at the row ceiling are kept whole
                // instead of being split.
                var isFullSpan = span is OctaveSpan or PedalSpan && spanBreak.BeatRange.GetBeatEndNumber() == iCeiling;
                if (span.SplitLines && spanBreak.BeatRange.GetBeatEndNumber() >= iCeiling && !isFullSpan)
                {
                    // Break returns the remainder after the ceiling, or null when nothing is left
                    // to carry over.
                    var spanBreakNext = spanBreak.Break(iCeiling);
                    if (spanBreakNext != null)
                        spansDeferredBreak.Add(new Tuple<SpanBreak, ScorePartSpan>(spanBreakNext, span));
                }

                iRow.AddSpan(span, spanBreak);
            }
        }

        // Remainders restart the row search from the first row in a new pass.
        if (spansDeferredBreak.Any())
            AddSpans(part, spansDeferredBreak);
    }

    /// <summary>
    /// Ending brackets longer than one beat are drawn one beat short. A pedal line with no duration
    /// extends to the next pedal span on the same staves, or to the part's end, and is at least 1
    /// beat long. Example: a pedal at 8 with the next at 20 gives 8 to 20.
    /// </summary>
    private static BeatRange GetDrawnRange(ScorePart part, ScorePartSpan span)
    {
        if (span is JumpSpan js && js.JumpType == JumpType.Ending && span.BeatDuration > 1)
            return new BeatRange(span.BeatNumber, span.BeatNumber + span.BeatDuration - 1);
        if (span is PedalSpan ps && span.BeatDuration <= 0 && ps.Flags.HasFlag(SpanFlag.Line))
        {
            var end = part.Spans.OfType<PedalSpan>().Where(p => p.BeatNumber > span.BeatNumber && p.Staves == span.Staves).Min(p => (long?)p.BeatNumber)
                      ?? part.GetBeatEndNumber();
            return new BeatRange(span.BeatNumber, span.BeatNumber + Math.Max(1, end - span.BeatNumber));
        }
        return span.GetBeatRange();
    }

    /// <summary>
    /// Dynamic programming chooses row breaks that minimise the sum of squared relative slack,
    /// using the same row count as a greedy fill. It returns the indexes of slices that start a new
    /// row, excluding 0.
    /// </summary>
    private HashSet<int> BalancedBreaks(float availWidth)
    {
        int N = MeasureSlices.Count;

        var width = MeasureSlices.Select(s => s.Size.Width).ToArray();
        var start = MeasureSlices.Select(s => s.WidthAtLineStart()).ToArray();
        var prefix = new float[N + 1];

        // Width of slices i through j - 1: the row indent, plus the first slice's line-start
        // width, plus the others' normal widths, all inflated by 20%.
        float Width(int i, int j, int row) => (row == 0 ? FirstRowIndent : Options.RowIndent) + (start[i] + prefix[j] - prefix[i + 1]) * 1.2f;
        // A single measure always fits, even when it is wider than the row.
        bool Fits(int i, int j, int row) => j == i + 1 || Width(i, j, row) <= availWidth;

        for (int k = 0; k < N; k++) prefix[k + 1] = prefix[k] + width[k];

        // The greedy fill counts the fewest rows, and the DP is limited to exactly that count.
        int maxRows = 0;
        for (int i = 0; i < N;)
        {
            int j = i + 1;
            while (j < N && Fits(i, j + 1, maxRows)) j++;
            i = j;
            maxRows++;
        }

        var cost = new double[maxRows + 1, N + 1];
        var from = new int[maxRows + 1, N + 1];
        for (int r = 0; r <= maxRows; r++)
            for (int j = 0; j <= N; j++) cost[r, j] = double.PositiveInfinity;
        cost[0, 0] = 0.0;

        for (int r = 1; r <= maxRows; r++)
            for (int i = 0; i < N; i++)
            {
                if (double.IsPositiveInfinity(cost[r - 1, i])) continue;
                for (int j = i + 1; j <= N && Fits(i, j, r - 1); j++)
                {
                    // Example: an available width of 500 and a row of 400 give a waste of 0.2 and
                    // a cost of 0.04. The last row is charged the same way.
                    double waste = Math.Max(0f, availWidth - Width(i, j, r - 1)) / availWidth;
                    double c = cost[r - 1, i] + waste * waste;
                    if (c < cost[r, j])
                    {
                        cost[r, j] = c;
                        from[r, j] = i;
                    }
                }
            }

        var breaks = new HashSet<int>();
        // With no solution at the full row count, an empty set is returned, which adds no breaks
        // at all.
        if (double.IsPositiveInfinity(cost[maxRows, N])) return breaks;
        // Walks back through from[], recording each row's start; the first row starts at 0 and is
        // not added.
        for (int r = maxRows, j = N; r > 1; r--)
        {
            j = from[r, j];
            breaks.Add(j);
        }

        return breaks;
    }

    public float FirstRowIndent { get; }

    public ScoreOutline(List<ScorePart> parts, EngravingOptions options)
    {
        Options = options;
        Parts = parts;

        // An empty part list is rejected before any layout starts.
        if (!Parts.Any()) throw new ArgumentException("No parts found for rendering");

        // With line breaks, the first row also reserves room for the widest part display name at
        // the words font size plus one staff line height.
        FirstRowIndent = Options.FirstRowIndent + (Options.HasLineBreaks ? parts.Select(p => p.DisplayName()).Where(n => n != null).Select(n => Options.GetFontMetrics(EngravingFontFace.Regular).MeasureText(n, Options.WordsFontSize).Width + Options.StaffLineHeight).DefaultIfEmpty().Max() : 0);
        // Defaults to 128 divisions when no part has tempos.
        var maxDivisions = parts.SelectMany(p => p.Tempos).Select(t => t.Divisions).DefaultIfEmpty(128L).Max();
        // Unless a capture scale is given, this takes the largest time scale over every measure of
        // every staff within the construction range.
        MaxTimeScale = options.CaptureTimeScale ?? parts.SelectMany(p => p.Staves).SelectMany(s => Enumerable.Range(options.ConstructionFirst, options.ConstructionLast(s.Measures.Count) - options.ConstructionFirst + 1).Select(m => s.Measures[m])).Select(m => EngravingOptions.ComputeTimeScale(maxDivisions, m.Marks.ToArray())).Max();

        MeasureRows.Add(new MeasureRow(this, 0, FirstRowIndent, []));
        // Part frames are added in reverse part order.
        for (int i = parts.Count - 1; i >= 0; i--)
            MeasureRows.Last().ScorePartFrames.Add(new ScorePartFrame(this, parts[i], true));

        long lastBeat = 0;
        // Letter page width bounds the preview range, while the configured page minus margins
        // bounds line breaking.
        var availWidth = PageSize.Letter.ToEngravingSize(Options.Scale).Width;
        var printWidth = Options.PageSize.Width - Options.PageMargins * 2.0f;

        var indent = FirstRowIndent;
        var width = indent;
        var haveLineBreak = false;
        foreach (var measureSlice in MeasureSlices)
        {
            // The measure containing a nonzero start beat shows its key, time and clef.
            if (Options.BeatStart > 0 && measureSlice.ContainsBeatNumber(Options.BeatStart)) measureSlice.ShowKeyTimeClef(true);

            measureSlice.Size = new ZSize(0, options.MeasureHeight * measureSlice.MeasureFrames.Count);
            // Beat slices are sorted so the position lookups can search them by beat number.
            measureSlice.BeatSlices.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));

            measureSlice.ComputeWidths();

            foreach (var nf in measureSlice.MeasureFrames.SelectMany(mf => mf.MarkFrames).SelectMany(mf => mf.NoteFrames).ToList())
                _noteFrames[nf.Uuid] = nf;

            foreach (var note in measureSlice.MeasureFrames.SelectMany(mf => mf.MarkFrames).SelectMany(m => m.Mark.Notes).Where(n => NoteFlags.IsHiddenRest(n)))
                _hiddenNotes.Add(note.GetScoreUuid());
        }

        var breaks = Options.HasLineBreaks && !Options.Flags.HasFlag(EngravingFlags.SourceLineBreaks) ? BalancedBreaks(printWidth) : null;
        for (int i = 0; i < MeasureSlices.Count; i++)
        {
            var measureSlice = MeasureSlices[i];
            var newWidth = indent + measureSlice.Size.Width;
            // When balanced breaks exist, they alone decide. Otherwise a row breaks on overflow,
            // or on a source line break when the current row is not empty.
            if (breaks?.Contains(i) ?? newWidth > printWidth || (measureSlice.HasLineBreak && MeasureRows.Last().MeasureSlices.Any()))
            {
                // Without line breaks everything stays on one row, but haveLineBreak still ends
                // the preview range.
                if (Options.HasLineBreaks && MeasureRows.Last().MeasureSlices.Any())
                {
                    MeasureRows.Add(new MeasureRow(this, MeasureRows.Count, Options.RowIndent, MeasureRows.Last().SetEndOfLine()));
                    indent = Options.RowIndent;
                }
                haveLineBreak = true;
            }

            MeasureRows.Last().AddMeasureSlice(measureSlice);
            measureSlice.Position = new ZPoint(indent, 0);

            indent += measureSlice.Size.Width;
            width += measureSlice.Size.Width;

            // The preview range covers measures that fit on a letter-width page before the first
            // break.
            if (width <= availWidth && !haveLineBreak) lastBeat = Math.Max(lastBeat, measureSlice.GetBeatEndNumber());
        }

        if (!MeasureRows.Last().MeasureSlices.Any()) MeasureRows.RemoveAt(MeasureRows.Count - 1);

        PreviewBeatRange = new BeatRange(0, lastBeat);
        // The cover range is the first measure's duration, or 4 beats when there are no slices.
        CoverBeatRange = new BeatRange(0, MeasureSlices.FirstOrDefault()?.BeatDuration ?? 4);

        if (Options.HasLineBreaks) MeasureRows.Last().SetEndOfLine();

        // Each row's last measure shows courtesy signs for the next row's first measure.
        for (int i = 0; i + 1 < MeasureRows.Count; i++)
            MeasureRows[i].MeasureSlices.Last().ShowCourtesy(MeasureRows[i + 1].MeasureSlices.First());

        // Spans need the final rows, ScaleSlices runs before _sized is set, and only FinalizeSizes
        // may use the position queries.
        AddSpans();

        foreach (var measureRow in MeasureRows) measureRow.ScaleSlices();

        _sized = true;

        foreach (var measureRow in MeasureRows) measureRow.FinalizeSizes();
    }

    /// <summary>
    /// When a first or last measure is set, only spans whose drawn range overlaps that measure
    /// range are kept. Each kept span enters as an unbroken SpanBreak over its drawn range.
    /// </summary>
    private void AddSpans()
    {
        foreach (var part in Parts)
        {
            var first = GetMeasureSlice(Options.FirstMeasure ?? MeasureSlices.First().MeasureIndex).BeatNumber;
            var last = GetMeasureSlice(Options.LastMeasure ?? MeasureSlices.Last().MeasureIndex).GetBeatEndNumber();
            // Captured spans replace the part's own spans when a capture callback is configured.
            var spans = Options.CaptureSpans != null ? Options.CaptureSpans(Options.FirstMeasure ?? 0, Options.LastMeasure ?? part.Staves[0].Measures.Count - 1) : part.Spans;
            AddSpans(part, spans.Where(s => !Options.FirstMeasure.HasValue && !Options.LastMeasure.HasValue || (GetDrawnRange(part,s).Maximum >= first && GetDrawnRange(part,s).Minimum < last)).
                Select(s => new Tuple<SpanBreak, ScorePartSpan>(new SpanBreak(GetDrawnRange(part,s), false), s)).ToList());
        }
    }
}
