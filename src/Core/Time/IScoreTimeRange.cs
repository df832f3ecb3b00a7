namespace Veldetro.Core.Time
{
    public interface IScoreTimeRange
    {
        BeatRange BeatRange { get; }
        MeasureRange MeasureRange { get; }

        /// <summary>
        /// With overlap, a span that starts before the range but reaches into it also counts.
        /// </summary>
        bool ContainsBeat(IBeatSpan span, bool overlap = false) =>
            overlap ? span.OverlapsWithBeatRange(BeatRange) : BeatRange.ContainsBeat(span);
    }
}
