namespace Veldetro.Core.Time
{
    public interface IMicroTimeSpan : IMicroTimeDuration
    {
        /// <summary>
        /// Start in seconds.
        /// </summary>
        decimal TimeStart { get; }
    }
}
