namespace Veldetro.Core.Time
{
    public interface IMicroTimeDuration
    {
        /// <summary>
        /// Duration in seconds.
        /// </summary>
        decimal Td { get; }
    }
}
