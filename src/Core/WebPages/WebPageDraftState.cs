namespace Veldetro.Core.WebPages
{
    /// <summary>Where a proposed page change is in review.</summary>
    public enum WebPageDraftState
    {
        Unknown,
        Draft,
        Submitted,
        ChangesRequested,
    }
}
