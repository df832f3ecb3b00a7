namespace Veldetro.Core.Time
{
    /// <summary>
    /// A stretch of a score in division ticks: it starts at BeatNumber and ends, exclusive, at
    /// BeatNumber + BeatDuration.
    /// </summary>
    public interface IBeatSpan : IBeatNumber, IBeatDuration
    {
    }
}
