/*
 * Length of a span in beat numbers; BeatRange reports Maximum minus Minimum.
 */
namespace Veldetro.Core.Time
{
    public interface IBeatDuration
    {
        long BeatDuration { get; }
    }
}
