/*
 * Holds a beat range that can be cut at row ends. Break keeps the part before rowEnd in this
 * instance and flags its end as broken. It returns the remainder as a new SpanBreak flagged as
 * broken at its start.
 */
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

/// <summary>
/// Rectangle representing beats in a measure
/// </summary>
internal class SpanBreak
{
    public long BeatNumber => BeatRange.BeatNumber;
    public BeatRange BeatRange { get; private set; }

    public bool IsBrokenStart { get; }
    public bool IsBrokenEnd { get; private set; }

    public SpanBreak Break(long rowEnd)
    {
        // A cut at or before the start would leave nothing here, so it throws. For example, start
        // 8 with rowEnd 6 reports 2.
        if (rowEnd <= BeatNumber)
        {
            throw new System.SystemException($"Invalid split; span starts after row end {BeatNumber - rowEnd}");
        }

        var realC = new BeatRange(rowEnd, BeatRange.GetBeatEndNumber());

        if (realC.GetBeatEndNumber() != BeatRange.GetBeatEndNumber())
        {
            throw new System.SystemException("Invalid split2");
        }

        var realB = new BeatRange(BeatRange.BeatNumber, rowEnd);

        if (realB.BeatDuration <= 0)
        {
            throw new System.SystemException($"Invalid split duration {BeatRange} - {rowEnd} = {realB}");
        }

        BeatRange = realB;
        IsBrokenEnd = true;

        return new SpanBreak(realC, true);
    }
    
    public SpanBreak(BeatRange beatRange, bool breakStart = false)
    {
        BeatRange = beatRange;
        IsBrokenStart = breakStart;
    }

    /// <summary>
    /// A slash marks a broken start and a backslash marks a broken end.
    /// </summary>
    public override string ToString() => $"<{(IsBrokenStart ? "/" : "")}{BeatRange}{(IsBrokenEnd ? @"\" : "")}>";
}
