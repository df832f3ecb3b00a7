/*
 * Computes the horizontal layout of measures for engraving. Bar-line frames measure their own
 * width and line coordinates. Measure frames track which accidentals are in force, place their
 * marks, and reserve room for clef, key and time changes and courtesy signatures. Rows gather
 * measure slices, stretch them to the line or to a minimum width, and stack their part frames
 * vertically. A measure frame is built, marks are added and resolved, positions and padding are
 * computed, and FinalizeSizes runs last because it reads the slice's final width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Drawing;
using Serilog;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// Holds a mark frame together with one voice number and that voice's notes.
/// </summary>
internal class MarkVoiceFrame(MarkFrame markFrame, ushort voice, List<Note> notes)
{
    public MarkFrame MarkFrame { get; } = markFrame;
    public List<Note> Notes { get; } = notes;
    public ushort Voice { get; } = voice;
}

/// <summary>
/// Builds one bar-line block whose Width grows left to right as repeat dots and lines are added.
/// Coordinates start local to zero until SetX moves them.
/// </summary>
[DebuggerDisplay("Position: x:{LocalX}, Width: {Width}, BeatNumber: {BeatNumber}, BeatDuration: {BeatDuration}")]
internal class MeasureBarFrame
{
    public long BeatNumber { get; private set; }
    public float Width { get; }
    public float XPosition { get; private set; }
    public float? RepeatX { get; private set; }
    public Tuple<ZPoint, ZPoint>? LeftLine { get; }
    public EngravingStyle? LeftLineStyle { get; }
    public float? LeftLineThickness { get; }
    public Tuple<ZPoint, ZPoint>? RightLine { get; }
    public EngravingStyle? RightLineStyle { get; }
    public float? RightLineThickness { get; }

    /// <summary>
    /// XPosition is replaced, but the line endpoints and RepeatX are incremented in place on the
    /// shared point objects. A second call therefore shifts them again.
    /// </summary>
    public void SetX(float x)
    {
        XPosition = x;
        if (LeftLine != null)
        {
            LeftLine.Item1.X += x;
            LeftLine.Item2.X += x;
        }
        if (RightLine != null)
        {
            RightLine.Item1.X += x;
            RightLine.Item2.X += x;
        }
        if (RepeatX.HasValue)
        {
            RepeatX += x;
        }
    }

    /// <summary>
    /// Repeat dots go before the lines on a right bar and after them on a left bar, so they face
    /// the music. Example with a right repeat at scale 1, dot width 10, pad 5 and thicknesses 2 and
    /// 4: RepeatX=0, Width=15, left line centred at 16, Width=17, then a 30 gap, right line at 49,
    /// Width=51.
    /// </summary>
    public MeasureBarFrame(EngravingOptions opts, Measure measure, bool isLeft)
    {
        var style = isLeft ? measure.BarStyleLeft : measure.BarStyleRight;
        BeatNumber = isLeft ? measure.BeatNumber : measure.GetBeatEndNumber();
        LeftLineStyle = style.GetLeftLineStyle();
        // Nullable multiplication leaves the thickness null when the style has no left line, so
        // that line and its width are skipped.
        LeftLineThickness = LeftLineStyle?.ToLineThickness() * opts.Scale;
        var hasRepeat = style.HasFlag(MeasureBarStyle.Repeat);
        if (hasRepeat && !isLeft)
        {
            RepeatX = Width;
            Width += GlyphName.NoteDot.GetZSize(opts.Scale).Width + opts.KeyClefPad;
        }
        if (LeftLineThickness != null)
        {
            var x = Width + LeftLineThickness.Value / 2f;
            // Lines run vertically from MeasureHeightAboveBelow down to MeasureHeight minus that
            // same margin.
            LeftLine = new(new ZPoint(x, opts.MeasureHeightAboveBelow), new ZPoint(x, opts.MeasureHeight - opts.MeasureHeightAboveBelow));
            Width += LeftLineThickness.Value;
        }
        RightLineStyle = style.GetRightLineStyle();
        RightLineThickness = RightLineStyle?.ToLineThickness() * opts.Scale;
        if (RightLineThickness != null)
        {
            Width += opts.Scale * 30;
            var x = Width + RightLineThickness.Value / 2f;
            RightLine = new(new ZPoint(x, opts.MeasureHeightAboveBelow), new ZPoint(x, opts.MeasureHeight - opts.MeasureHeightAboveBelow));
            Width += RightLineThickness.Value;
        }
        if (hasRepeat && isLeft)
        {
            Width += opts.KeyClefPad;
            RepeatX = Width;
            Width += GlyphName.NoteDot.GetZSize(opts.Scale).Width;
        }
    }
}

/// <summary>
/// Lays out one measure of one staff: its mark frames, beams, bar frames and the accidental state
/// that decides which accidentals are drawn.
/// </summary>
[DebuggerDisplay("Position: x:{LocalX}, Width: {Width}, BeatNumber: {BeatNumber}, BeatDuration: {BeatDuration}")]
internal class MeasureFrame
{
    readonly ScoreOutline _outline;
    private readonly StaffFrame _staffFrame;
    public string Uuid { get; }

    public Measure Measure { get; }
    public MeasureSlice MeasureSlice { get; }
    /// <summary>
    /// Options are read through the slice, so the slice must be assigned before anything uses them.
    /// </summary>
    internal EngravingOptions Options => MeasureSlice.Options;
    public List<MarkFrame> MarkFrames { get; } = [];
    public List<BeamFrame> BeamFrames { get; } = [];
    /// <summary>
    /// Keyed by AccidentalKey and seeded from the key signature for every octave.
    /// ResolveAccidentals then updates it, so an accidental already in force for a letter and
    /// octave is not redrawn.
    /// </summary>
    private readonly Dictionary<int, AccidentalSymbol> _accidentalMap = new();

    public MarkFrame? FindMarkFrame(string uuid)
        => MarkFrames.FirstOrDefault(f => f.Uuid == uuid);

    public MusicClef? Clef { get; set; }
    public MusicClef? ClefChange { get; set; }
    public KeySignature? KeyChange { get; set; }
    public TimeSignature? TimeChange { get; set; }

    public MeasureBarFrame LeftBarFrame { get; private set; }
    public MeasureBarFrame RightBarFrame { get; private set; }
    public float ClefX { get; private set; }
    public float KeyX { get; private set; }
    public float TimeX { get; private set; }

    public StaffFrame StaffFrame => _staffFrame;
    public MusicClef? CourtesyClef { get; set; }
    public KeySignature? CourtesyKey { get; set; }
    public TimeSignature? CourtesyTime { get; set; }
    public float CourtesyClefX { get; private set; }
    public float CourtesyKeyX { get; private set; }
    public float CourtesyTimeX { get; private set; }
    /// <summary>
    /// Clef glyph width plus one pad, or zero when there is no courtesy clef.
    /// </summary>
    internal float CourtesyClefWidth => CourtesyClef != null ? (CourtesyClef.Sign.ToGlyphName().GetZSize(Options.Scale).Width + Options.KeyClefPad) : 0f;

    /// <summary>
    /// Example: three key accidentals and a 12/8 time give 3 accidental widths plus 2 number
    /// widths, plus two pads. The pad doubles whenever both key and time are set, even when the key
    /// has no accidentals.
    /// </summary>
    internal float CourtesySignaturesWidth
    {
        get
        {
            var items = 0f;
            if (CourtesyKey != null && CourtesyKey.GetAccidentals().Any())
            {
                items += CourtesyKey.GetAccidentals().Count * Options.GlyphAccidentalSize.Width;
            }
            if (CourtesyTime != null)
            {
                items += (CourtesyTime.Numerator >= 10 || CourtesyTime.Denominator >= 10 ? 2f : 1f) * Options.GlyphNumberSize.Width;
            }
            return items > 0f
                ? (items + Options.KeyClefPad * (CourtesyKey != null && CourtesyTime != null ? 2f : 1f))
                : 0f;
        }

    }
    public float OverflowY { get; set; }
    public float UnderflowY { get; set; }

    /// <summary>
    /// Packs octave and letter as octave*10 + letter value. Keys stay distinct only while letter
    /// values are below 10.
    /// </summary>
    private static int AccidentalKey(NoteLetter letter, int octave) => ((octave * 10) + (int)letter);

    /// <summary>
    /// Each frame's accidentals, rests and annotations are laid out first, because that sets the
    /// bearings and widths used next. Every voice restarts from the same x and is laid out in beat
    /// order. Example: left bearing 3, width 10, right bearing 2 puts the first frame at 0 and the
    /// next at 12 plus its own left bearing.
    /// </summary>
    internal void CalculateFramePositions()
    {
        foreach (var frame in MarkFrames)
        {
            frame.LayoutAccidentals();
            frame.DisplaceRests();
            frame.LayoutVoiceAnnotations();        
        }

        // Starting at minus the first frame's left bearing lets that frame land at zero.
        var x = -(MarkFrames.FirstOrDefault()?.LeftBearing ?? 0);
        foreach (var markGroup in MarkFrames.GroupBy(m => m.Mark.Voice))
        {
            var runningX = x;
            foreach (var frame in markGroup.OrderBy(m => m.Mark.BeatNumber))
            {
                runningX += frame.LeftBearing;
                frame.XPosition = runningX;
                runningX += frame.Width + frame.RightBearing;
            }
        }
    }

    /// <summary>
    /// Sums the left-side items in order and records ClefX, KeyX and TimeX as they are reached.
    /// Those properties are only valid after this has run. The bar width is counted only when
    /// MeasurePadding is positive.
    /// </summary>
    private float GetLeftPadding(float leftNoteBearing)
    {
        var items = 0f;
        if (Options.MeasurePadding > float.Epsilon)
        {
            items += Options.MeasurePadding * Options.Scale + LeftBarFrame.Width;
        }
        if (ClefChange != null)
        {
            ClefX = items;
            items += (ClefChange.Sign.ToGlyphName().GetZSize(Options.Scale).Width + Options.KeyClefPad);
        }
        if (KeyChange != null)
        {
            KeyX = items;
            items += (KeyChange.GetAccidentals().Count * Options.GlyphAccidentalSize.Width) + Options.KeyClefPad;
            // Adds half a staff line of space when a key change with no time change is followed by
            // a first-in-measure note that shows an accidental.
            if (TimeChange == null && KeyChange.GetAccidentals().Any(a => MarkFrames.Any(m => m.IsFirstInMeasure && m.NoteFrames.Any(n => n.RenderAccidental != AccidentalSymbol.None))))
            {
                items += Options.StaffLineHeight * .5f;
            }
        }
        if (TimeChange != null)
        {
            var bigTime = TimeChange.Numerator >= 10 || TimeChange.Denominator >= 10;
            var time = Options.GlyphNumberSize.Width;
            // A two-digit time gets two digit widths, with TimeX shifted by half a digit. Example:
            // digit width 8, pad 4 gives TimeX = items+4 and items += 20.
            TimeX = items + (bigTime ? (time / 2f) : 0f);
            items += ((bigTime ? (2.0f * time) : time) + Options.KeyClefPad);
        }
        return items + leftNoteBearing;
    }
    /// <summary>
    /// Courtesy widths come from the measure slice, not this frame's own courtesy properties. The
    /// right bar width is included only when padding is set.
    /// </summary>
    private float GetRightPadding(float rightNoteBearing)
    {
        var courtesy = MeasureSlice.CourtesyClefWidth + MeasureSlice.CourtesySignaturesWidth;
        return Options.MeasurePadding < float.Epsilon
            ? (rightNoteBearing + courtesy)
            : (Options.MeasurePadding * Options.Scale) + RightBarFrame.Width + rightNoteBearing + courtesy;
    }

    public Tuple<float, float> ComputePadding(float leftNoteBearing, float rightNoteBearing)
        => new(GetLeftPadding(leftNoteBearing), GetRightPadding(rightNoteBearing));

    /// <summary>
    /// Links frames that share a beat number, whatever their voice, in both directions. PriorVoices
    /// therefore holds only frames added earlier.
    /// </summary>
    public void AddMark(MarkFrame markFrame)
    {
        var priorMatchingVoices = MarkFrames.Where(f => f.Mark.BeatNumber == markFrame.Mark.BeatNumber).ToList();
        markFrame.PriorVoices.AddRange(priorMatchingVoices);
        foreach (var priorMatchingVoice in priorMatchingVoices)
        {
            priorMatchingVoice.FollowingVoices.Add(markFrame);
        }
        MarkFrames.Add(markFrame);
    }

    /// <summary>
    /// The map persists across calls, so note frames must arrive in measure order. A tie stop hides
    /// its accidental without updating the map. Example: a key with F sharp seeds F sharp in every
    /// octave, so an F sharp is hidden. A different accidental on F is drawn and recorded, and a
    /// later F sharp in that octave is drawn again.
    /// </summary>
    internal void ResolveAccidentals(IEnumerable<NoteFrame> noteFrames)
    {
        foreach (var noteFrame in noteFrames)
        {
            if (noteFrame.Note.Pitch != null && noteFrame.Note.Accidental != AccidentalSymbol.None)
            {
                if (noteFrame.Note.Flags.HasFlag(NoteFlag.TieStop))
                {
                    noteFrame.RenderAccidental = AccidentalSymbol.None;
                }
                else
                {
                    var key = AccidentalKey(noteFrame.Note.NoteLetter, noteFrame.Note.NoteOctave);
                    if (_accidentalMap.ContainsKey(key) && noteFrame.Note.Accidental == _accidentalMap[key])
                    {
                        noteFrame.RenderAccidental = AccidentalSymbol.None;
                    }
                    else
                    {
                        _accidentalMap[key] = noteFrame.Note.Accidental;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies only to a non-pickup measure holding one mark frame with one rest note frame.
    /// Example: slice width 200, paddings 20 and 30, glyph 10 gives x = 70. Returns whether the
    /// rest was changed.
    /// </summary>
    internal bool CenterSoloRest()
    {
        // Hack to get full measure rests to render properly. When the Engraving Context has a full measure rest we are going to convert it to a whole note
        if (MarkFrames.Count == 1 && MarkFrames.All(m => m.NoteFrames.Count == 1 && m.Mark.HasRest) && !Measure.Flags.HasFlag(MeasureFlag.Pickup))
        {
            var noteFrame = MarkFrames.First().NoteFrames.First();
            noteFrame.DotCount = 0;
            noteFrame.GlyphName = GlyphName.RestWhole;
            noteFrame.GlyphRect.Size = noteFrame.GlyphName.GetZSize(Options.Scale);
            noteFrame.GlyphRect.Position.X = (MeasureSlice.Size.Width - MeasureSlice.Padding.Left - MeasureSlice.Padding.Right - Options.GlyphNoteSize.Width) / 2f;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Must run after the slice width is final. The right bar sits flush right, before the courtesy
    /// signatures. The courtesy clef goes just left of it, and the key just after it plus a pad.
    /// </summary>
    public void FinalizeSizes()
    {
        CenterSoloRest();
        var rightbarx = MeasureSlice.Size.Width - RightBarFrame.Width - MeasureSlice.CourtesySignaturesWidth;
        RightBarFrame.SetX(rightbarx);
        CourtesyClefX = rightbarx - MeasureSlice.CourtesyClefWidth;
        CourtesyKeyX = rightbarx + RightBarFrame.Width + Options.KeyClefPad;
        // Example: two key accidentals of width 6, pad 4 and a 12/8 time with digit width 8 give
        // CourtesyKeyX + 12 + 4 + 4.
        CourtesyTimeX =
            CourtesyKeyX +
            (CourtesyKey?.GetAccidentals().Count ?? 0) * Options.GlyphAccidentalSize.Width +
            ((CourtesyKey != null && CourtesyKey.GetAccidentals().Any()) ? Options.KeyClefPad : 0f) +
            ((CourtesyTime != null && (CourtesyTime.Numerator >= 10 || CourtesyTime.Denominator >= 10)) ? (Options.GlyphNumberSize.Width / 2f) : 0f);
        if (MarkFrames.Any())
        {
            var beamChains = MarkFrames.Where(m => m.Mark.BeamChain != null).GroupBy(m => m.Mark.BeamChain!).ToDictionary(g => g.Key, g => g.ToList());
            foreach (var beamChain in beamChains.Keys)
            {
                // A beam frame is built only when this measure holds at least as many frames of
                // the chain as the chain has marks.
                if (beamChain.Marks.Count <= beamChains[beamChain].Count)
                {
                    BeamFrames.Add(new BeamFrame(_outline, beamChains[beamChain]));
                }
            }
            foreach (var mark in MarkFrames)
            {
                // Stems are shared across all frames before annotation positions are computed,
                // since those depend on stem placement.
                mark.ShareStem();
            }
            foreach (var frame in MarkFrames)
            {
                frame.ComputeAnnotationPositions();
            }
            foreach (var mark in MarkFrames)
            {
                mark.LayoutVoiceAnnotations();
            }
            // OverflowY is how far the highest top edge rises past the measure height. UnderflowY
            // is the lowest bottom edge.
            OverflowY = MarkFrames.Max(m => m.TopEdge) - Options.MeasureHeight;
            UnderflowY = MarkFrames.Min(m => m.BottomEdge);
        }
    }

    /// <summary>
    /// MeasureSlice is set before the bar frames are built, because their Options read through it.
    /// </summary>
    public MeasureFrame(ScoreOutline outline, MeasureSlice measureSlice, Measure measure, StaffFrame staff)
    {
        Uuid = measure.GetScoreUuid();
        _outline = outline;
        MeasureSlice = measureSlice;
        _staffFrame = staff;
        Measure = measure;
        Clef = staff.Staff.GetClefAtMeasureStart(measure, null);
        LeftBarFrame = new(Options, Measure, true);
        RightBarFrame = new(Options, Measure, false);
        // Seeds every octave from 0 through the highest octave with the key's accidentals.
        for (ushort i = 0; i <= Octave.Highest.Number; i++)
        {
            foreach (var accidental in measure.KeySignature.GetAccidentals())
            {
                _accidentalMap[AccidentalKey(accidental.ToNoteLetter(), i)] = accidental.ToAccidental();
            }
        }
    }
}


/// <summary>
/// One line of measure slices shared by all parts, with a part frame per part stacked vertically.
/// </summary>
[DebuggerDisplay("Position: x:{LocalX}, Width: {Width}, BeatNumber: {BeatNumber}, BeatDuration: {BeatDuration}")]
internal class MeasureRow
{
    readonly ScoreOutline _outline;
    public List<MeasureSlice> MeasureSlices { get; } = [];
    public List<ScorePartFrame> ScorePartFrames { get; } = [];
    public float Indent { get; set; }
    public long BeatNumber => MeasureSlices.First().BeatNumber;
    /// <summary>
    /// Spans from the first slice's start to the last slice's end. Like Width, this throws on a row
    /// with no slices.
    /// </summary>
    public long BeatDuration => MeasureSlices.Last().GetBeatEndNumber() - BeatNumber;
    public bool LastMeasureIsLineBreak => MeasureSlices.LastOrDefault()?.HasLineBreak == true;
    public bool LastMeasureIsPageBreak => MeasureSlices.LastOrDefault()?.HasPageBreak == true;
    public float Height { get; private set; }
    public float Width => MeasureSlices.Last().Size.Width + MeasureSlices.Last().Position.X;
    public int Index { get; private set; }

    public ScorePartFrame GetScorePartFrame(ScorePart sp) => ScorePartFrames.First(spf => spf.ScorePart.Id == sp.Id);

    /// <summary>
    /// Marks the last slice as line end and asks each part frame to split at the next measure
    /// index. Returns the non-null pieces, or an empty array for an empty row.
    /// </summary>
    public ScorePartFrame[] SetEndOfLine()
    {
        if (!MeasureSlices.Any())
        {
            return [];
        }
        MeasureSlices.Last().SetEndOfLine();
        var nextMeasureId = MeasureSlices.Last().MeasureIndex + 1;
        return (from partFrame in ScorePartFrames
                select partFrame.SplitMeasures(nextMeasureId)
            into partFrame
                where partFrame != null
                select partFrame).Cast<ScorePartFrame>().ToArray();
    }

    /// <summary>
    /// Only the first slice can begin a line. It does so when line breaks are on, or when
    /// FirstMeasure is unset or zero.
    /// </summary>
    public void AddMeasureSlice(MeasureSlice measureSlice)
    {
        if (!MeasureSlices.Any())
        {
            if (Options.HasLineBreaks
                || (!Options.FirstMeasure.HasValue || Options.FirstMeasure.Value == 0)
            )
            {
                measureSlice.SetBeginningOfLine();
            }
        }
        MeasureSlices.Add(measureSlice);
    }

    /// <summary>
    /// A span whose part is not in this row is logged and yields an empty list.
    /// </summary>
    public List<SpanFrame> AddSpan(ScorePartSpan span, SpanBreak? realBeatRange)
    {
        var partUuid = span.ScorePart.GetScoreUuid();
        var partFrame = ScorePartFrames.FirstOrDefault(p => p.Uuid == partUuid);
        var spanFrames = new List<SpanFrame>();
        if (partFrame == null)
        {
            Options.Log.Warning("[SPAN] no part found for {p}", partUuid);
        }
        else
        {
            spanFrames.AddRange(partFrame.AddSpan(span, realBeatRange));
        }
        return spanFrames;
    }

    /// <summary>
    /// With line breaks, only the inner width is stretched, so bars and padding keep their size.
    /// Example: target 1000, rendered 900, inner sum 500 gives factor 1.2. Without line breaks, any
    /// slice narrower than a quarter of a letter page is widened to that width. That branch needs
    /// at least one slice.
    /// </summary>
    public void ScaleSlices()
    {
        if (Options.HasLineBreaks)
        {
            // We made our calculation based upon the size of all MeasureSlices *before and after* the last MeasureSlice is aded
            // *Always* get the PageWidth, because the indent happens on the first page as well. If the ScaleSlices method scales line breaks differently from page breaks, this will break.
            var lengthToScaleTo = Options.PageSize.Width - (Options.PageMargins * 2) - Indent;

            var totalRenderedLength = MeasureSlices.Sum(mf => mf.Size.Width);
            if (MeasureSlices.Any() && Math.Abs(lengthToScaleTo - totalRenderedLength) > float.Epsilon)
            {
                var widthIsFlexible = MeasureSlices.Sum(mf => mf.InnerWidth);
                var widthToScale = lengthToScaleTo - totalRenderedLength;
                var scaleFactor = (1 + (widthToScale / widthIsFlexible));

                // Slices are re-laid left to right from the first slice's x, because scaling
                // changes each width.
                var x = MeasureSlices.First().Position.X;
                foreach (var ms in MeasureSlices)
                {
                    ms.Position = new ZPoint(x, ms.Position.Y);
                    ms.ScaleBeatSlices(scaleFactor);
                    x += ms.Size.Width;
                }
            }

        }
        else
        {
            var minPageWidth = PageSize.Letter.ToEngravingSize(Options.Scale).Width / 4f;
            var x = MeasureSlices.First().Position.X;
            foreach (var ms in MeasureSlices)
            {
                ms.Position = new ZPoint(x, ms.Position.Y);
                if (ms.Size.Width < minPageWidth)
                {
                    ms.ScaleBeatSlices(minPageWidth / ms.Size.Width);
                }
                x += ms.Size.Width;
            }
        }
    }

    /// <summary>
    /// Slices are finalized before the parts. Each part's YPosition is the summed height of the
    /// parts above it, and Height is not reset, so this runs once per row.
    /// </summary>
    public void FinalizeSizes()
    {
        foreach (var ms in MeasureSlices)
        {
            ms.FinalizeSizes();
        }
        foreach (var frame in ScorePartFrames)
        {
            frame.FinalizeSizes();
            frame.YPosition = Height;
            Height += frame.Height;

        }
    }

    private EngravingOptions Options => _outline.Options;

    public MeasureRow(ScoreOutline outline, int index, float indent, params ScorePartFrame[] scorePartFrames)
    {
        _outline = outline;
        Indent = indent;
        Index = index;
        ScorePartFrames.AddRange(scorePartFrames);
    }
}

/// <summary>
/// Plain holder of a horizontal position and width together with a beat range.
/// </summary>
[DebuggerDisplay("Position: x:{LocalX}, Width: {Width}, BeatNumber: {BeatNumber}, BeatDuration: {BeatDuration}")]
internal class MeasureLines : IBeatSpan
{
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }
    public float Width { get; set; }
    public float LocalX { get; set; }

    public MeasureLines(float x, float width, long beatNumber, long beatDuration)
    {
        LocalX = x;
        Width = width;
        BeatNumber = beatNumber;
        BeatDuration = beatDuration;
    }
}
