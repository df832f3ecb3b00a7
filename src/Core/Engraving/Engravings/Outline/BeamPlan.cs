using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// Turns a chain of chords into beam spans and single-chord hooks, keyed by beam level and chord
/// index within the chain.
/// </summary>
internal class BeamPlan
{
    public List<BeamSpan> Spans { get; }

    public List<BeamHook> Hooks { get; }

    internal BeamPlan(List<Mark> chain)
    {
        Spans = new List<BeamSpan>();
        Hooks = new List<BeamHook>();
        // Maps beam level to the chord index where its still-open run started; at most one open
        // run per level.
        var open = new Dictionary<int, int>();

        // Pass 1: hooks + spans.
        for (int index = 0; index < chain.Count; index++)
        {
            var beams = chain[index].Beams;
            // A chord without beams yields an empty level list, so it never opens or closes a run.
            var beamNums = beams?.BeamNumbers ?? new List<ushort>();

            if (beams != null)
            {
                // Explicit hooks are collected first, before Begin/Continue/End are handled for
                // the same chord.
                foreach (var n in beamNums)
                {
                    var flag = beams.GetBeam(n);
                    switch (flag)
                    {
                        case BeamFlag.ForwardHook:
                            Hooks.Add(new BeamHook(n, index, HookDir.Forward));
                            break;
                        case BeamFlag.BackwardHook:
                            Hooks.Add(new BeamHook(n, index, HookDir.Backward));
                            break;
                    }
                }
            }

            if (beams != null)
            {
                foreach (var n in beamNums)
                {
                    var flag = beams.GetBeam(n);
                    switch (flag)
                    {
                        case BeamFlag.Begin:
                            // TryAdd keeps the earliest start when Begin or Continue repeats a
                            // level already open.
                            open.TryAdd(n, index);
                            break;
                        case BeamFlag.Continue:
                            open.TryAdd(n, index);
                            break;
                        case BeamFlag.End:
                            // `End` normally closes an `open[n]` run. When End has
                            // no open run, it becomes a Hook(Backward) at this slice.
                            if (open.TryGetValue(n, out var start))
                            {
                                Spans.Add(new BeamSpan(n, start, index));
                                open.Remove(n);
                            }
                            else
                            {
                                Hooks.Add(new BeamHook(n, index, HookDir.Backward));
                            }
                            break;
                    }
                }
            }

            // Mid-run boundaries.
            var hasNext = index + 1 < chain.Count;
            var nextNums = hasNext ? (chain[index + 1].Beams?.BeamNumbers ?? new List<ushort>()) : new List<ushort>();
            // Iterates over a copy because closed runs are removed from the dictionary inside the
            // loop.
            foreach (var (num, start) in open.ToArray())
            {
                // A run stays open only while the next chord carries a nonzero flag for that
                // level; otherwise it closes here.
                var nextHasFlag = nextNums.Contains((ushort)num) && chain[index + 1].Beams?.GetBeam((ushort)num) != 0;
                if (!hasNext || !nextHasFlag)
                {
                    // A run that would span only one chord becomes a forward hook instead of a
                    // zero-length span.
                    if (start == index)
                    {
                        // Run begins and ends here. Single-chord hook pointing
                        // toward next chord.
                        Hooks.Add(new BeamHook(num, index, HookDir.Forward));
                    }
                    else
                    {
                        Spans.Add(new BeamSpan(num, start, index));
                    }
                    open.Remove(num);
                }
            }
        }

        // Pass 2: Level-1 chord-span coverage. Any deeper span not contained in
        // a level-1 span is clipped to the first overlapping level-1 span, or
        // dropped when none overlaps.
        var outers = Spans.Where(s => s.Level == 1).OrderBy(s => s.Start).ToList();
        // With no level-1 span there is nothing to clip against, so deeper spans are kept as they
        // are.
        if (outers.Count > 0)
            for (var li = 2; li <= 6; li++)
            {
                // Copied with ToArray because spans are removed and re-added while iterating.
                foreach (var s in Spans.Where(s => s.Level == li).ToArray())
                {
                    var covered = outers.FirstOrDefault(p => p.Start <= s.Start && p.End >= s.End);
                    if (covered != null)
                        continue;

                    // Only the first overlapping level-1 span by start is used; a deeper span
                    // crossing two of them keeps just the first part. Example: span 3..8 against
                    // level-1 spans 0..4 and 6..9 becomes 3..4.
                    var overlapping = outers.FirstOrDefault(p => p.Start <= s.End && p.End >= s.Start);
                    Spans.Remove(s);
                    if (overlapping != null)
                        Spans.Add(new BeamSpan(li, Math.Max(s.Start, overlapping.Start), Math.Min(s.End, overlapping.End)));
                }
            }
    }

    // Pure compute: given chord x-positions and y-positions, returns
    // (baseY, slope). Pure statics so they're testable.

    /// <summary>
    /// Least-squares fit of <c>y(x) = baseY + slope × x</c>.
    /// Zero points → <c>(0, 0)</c>; one point → <c>(y[0], 0)</c>; vertical
    /// (all x equal) → <c>(mean(y), 0)</c>.
    /// </summary>
    public static (float baseY, float slope) FitSlope(float[] x, float[] y)
    {
        if (x.Length == 0) return (0f, 0f);
        // A single point has no slope to fit, so the line is flat at its own y.
        if (x.Length == 1) return (y[0], 0f);

        double sx = 0, sy = 0, sxx = 0, sxy = 0;
        var n = x.Length;
        for (var i = 0; i < n; i++)
        {
            sx += x[i];
            sy += y[i];
            sxx += x[i] * x[i];
            sxy += x[i] * y[i];
        }

        // Zero when all x are equal; e.g. x = {2,2}: 2·8 − 4·4 = 0, handled as a flat line at mean
        // y.
        var denominator = n * sxx - sx * sx;
        if (Math.Abs(denominator) < 1e-6) return ((float)(sy / n), 0f);

        var slope = (n * sxy - sx * sy) / denominator;
        // Example: x = {0,1,2}, y = {0,1,2} gives slope 1 and baseY 0.
        var baseY = (sy - slope * sx) / n; // intercept at x=0
        return ((float)baseY, (float)slope);
    }

    /// <summary>Max vertical distance from any (x[i], y[i]) to the provided line.</summary>
    public static float MaxDeviation(float[] x, float[] y, float baseY, float slope)
    {
        // Returns 0 for empty arrays; y must be at least as long as x.
        var max = 0f;
        for (var i = 0; i < x.Length; i++)
        {
            var fit = baseY + slope * x[i];
            var dev = Math.Abs(y[i] - fit);
            if (dev > max) max = dev;
        }

        return max;
    }
}
