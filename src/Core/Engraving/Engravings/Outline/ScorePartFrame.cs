/*
 * Builds the layout frame for one score part, with one StaffFrame per staff, ordered by descending
 * staff Id and optionally limited to Options.StaffIdx. Spans are routed to the matching staff
 * frames, and SplitMeasures builds a new part frame from the measures the staff frames split off.
 * FinalizeSizes must run after the staff frames are filled. It stacks them vertically, uses those
 * positions to add cross-staff beams, retarget spans and place tuplets again, and then derives the
 * stave edges and the height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class ScorePartFrame : IBeatSpan
{
    public string Uuid { get; }
    /// <summary>
    /// Earliest beat over every measure frame of every staff. Min throws if there are no measure
    /// frames, so this needs at least one.
    /// </summary>
    public long BeatNumber => StaffFrames.SelectMany(sf => sf.MeasureFrames.Select(mf => mf.Measure.BeatNumber)).Min();

    public long BeatDuration =>
        StaffFrames.SelectMany(sf => sf.MeasureFrames.Select(mf => mf.Measure.GetBeatEndNumber())).Max() - BeatNumber;

    public List<StaffFrame> StaffFrames { get; } = new();
    public ScorePart ScorePart { get; }

    private readonly ScoreOutline _outline;
    private EngravingOptions Options => _outline.Options;

    public float StavesBottom { get; private set; }
    public float StavesTop { get; private set; }
    public float Height { get; private set; }
    public float YPosition { get; set; }

    public ScorePartFrame(ScoreOutline outline, ScorePart part, bool create = true)
    {
        Uuid = part.GetScoreUuid();
        ScorePart = part;
        _outline = outline;
        if (!create)
        {
            return;
        }

        var staves = part.Staves.ToList();
        // With descending Id, the highest-numbered staff comes first and is stacked first in
        // FinalizeSizes.
        staves.Sort((a, b) => b.Id.CompareTo(a.Id));
        foreach (var staff in staves)
        {
            if (Options.StaffIdx.HasValue && staff.Id != Options.StaffIdx)
            {
                continue;
            }

            StaffFrames.Add(new StaffFrame(outline, this, staff));
        }
    }

    public ScorePartFrame SplitMeasures(int nextMeasureId)
    {
        // Each staff frame splits with the new part as its parent, and null results are dropped.
        // If none remain, the whole split is null.
        var part = new ScorePartFrame(_outline, ScorePart, false);
        part.StaffFrames.AddRange(StaffFrames.Select(f => f.SplitMeasures(part, nextMeasureId)).Where(f => f != null));
        if (!part.StaffFrames.Any())
        {
            return null;
        }

        return part;
    }

    public List<SpanFrame> AddSpan(ScorePartSpan span, SpanBreak realBeatRange)
    {
        // Hidden spans, and section spans when sections are hidden, produce no frames.
        if (span.Flags.HasFlag(SpanFlag.Hide) || (Options.Flags.HasFlag(EngravingFlags.HideSections) && span.IsSection))
        {
            return new List<SpanFrame>();
        }

        // An empty StaffIds list means the span applies to every staff.
        var staves = StaffFrames
            .Where(s => !span.StaffIds.Any() || span.StaffIds.Contains((ushort)s.Staff.Id))
            .ToList();

        // Ending jumps are drawn once, on the staff with the lowest Id.
        if (span is JumpSpan { JumpType: JumpType.Ending })
        {
            staves = staves
                .OrderBy(s => s.Staff.Id)
                .Take(1)
                .ToList();
        }

        if (span is ISpanNotes focused)
        {
            var anchor = _outline.TryGetNote(focused.StartId)?.MarkFrame;
            if (anchor != null)
            {
                var startStaff = StaffFrame.GetRenderStaff(anchor.Mark) ?? anchor.Mark.MeasureStaffId;
                var stopStaff = _outline.TryGetNote(focused.StopId)?.MarkFrame is { } endMark
                    ? StaffFrame.GetRenderStaff(endMark.Mark) ?? endMark.Mark.MeasureStaffId
                    : startStaff;

                // A note span whose ends render on another staff, or on two different staves,
                // moves to the lower of the two staff Ids, but only if this part has that staff.
                // For example, a start on staff 2 and a stop on staff 1 draws on staff 1.
                var drawn = Math.Min(startStaff, stopStaff);
                if (drawn != anchor.Mark.MeasureStaffId || startStaff != stopStaff)
                {
                    if (StaffFrames.Any(s => s.Staff.Id == drawn))
                    {
                        staves = StaffFrames.Where(s => s.Staff.Id == drawn).ToList();
                    }
                }
            }
        }

        return staves
            .Select(s => s.AddSpan(span, realBeatRange))
            .ToList();
    }

    public void FinalizeSizes()
    {
        Height = 0;
        foreach (var staffFrame in StaffFrames)
        {
            staffFrame.FinalizeSizes();
            // Each staff sits on top of the ones before it, and a negative UnderflowY pushes it up
            // by that amount. For example, Height 40 and UnderflowY -6 give YPosition 46.
            staffFrame.YPosition = Height - (staffFrame.UnderflowY < 0 ? staffFrame.UnderflowY : 0);
            Height += staffFrame.Height;
        }

        // Promote cross-staff beams (chains that span ≥2 distinct staves in the same part)
        // to the part level. Emit the beam on the first mark's MeasureFrame if the
        // chain falls entirely within this part (all members are in StaffFrames).
        foreach (var cross in StaffFrames
                     .SelectMany(s => s.MeasureFrames)
                     .SelectMany(mf => mf.MarkFrames)
                     .Where(m => m.Mark.BeamChain != null
                                 && m.NoteFrames.Any(n => !n.IsRest))
                     .GroupBy(m => m.Mark.BeamChain!)
                     .Where(g => g.Select(m => m.MeasureFrame.StaffFrame.Staff.Id).Distinct().Count() > 1
                                 && g.Count() == g.Key.Marks.Count))
        {
            // Members are ordered by beat so the beam attaches to the earliest mark's measure
            // frame. Each mark's Y offset comes from its staff frame's final position.
            var ordered = cross.OrderBy(m => m.Mark.BeatNumber).ToList();
            var first = ordered.First().MeasureFrame;
            first.BeamFrames.Add(BeamFrame.CrossStaff(_outline, ordered,
                m => StaffFrames.FirstOrDefault(s => s.Staff.Id == m.MeasureFrame.StaffFrame.Staff.Id)?.YPosition ?? 0f));
        }

        // Retarget spans across staves using the final staff positions.
        foreach (var span in StaffFrames.SelectMany(s => s.SpanFrames))
        {
            span.RetargetAcrossStaves(id => StaffFrames.FirstOrDefault(s => s.Staff.Id == id)?.YPosition ?? 0f);
        }

        // Second pass: place tuplets again now that the staff positions are known.
        foreach (var span in StaffFrames.SelectMany(s => s.SpanFrames))
        {
            span.PlaceTupletAgain();
        }

        // StavesBottom is taken from the first (highest-Id) staff, and StavesTop from the last
        // staff plus its staves height.
        StavesBottom = StaffFrames.First().YPosition + Options.MeasureHeightAboveBelow;
        StavesTop = StaffFrames.Last().YPosition
                    + Options.MeasureHeightAboveBelow + Options.StavesHeight;
        // Height is recomputed here, replacing the running sum that was used only to stack the
        // staves, and it adds the last staff's OverflowY.
        Height = StavesTop + Options.MeasureHeightAboveBelow
                 + StaffFrames.Last().OverflowY;
    }
}
