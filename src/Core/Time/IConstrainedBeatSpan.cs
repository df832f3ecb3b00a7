namespace Veldetro.Core.Time
{
    /// <summary>
    /// A span whose onset must fall inside a range for it to count as within it; when
    /// ConstrainOnset is false, any overlap is enough.
    /// </summary>
    public interface IConstrainedBeatSpan : IBeatSpan
    {
        bool ConstrainOnset { get; }
    }
}
