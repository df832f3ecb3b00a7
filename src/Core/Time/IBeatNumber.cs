/*
 * A position in beat numbers, read by BeatToTime and the span helpers.
 */
namespace Veldetro.Core.Time
{
    public interface IBeatNumber
    {
        long BeatNumber { get; }
    }
}
