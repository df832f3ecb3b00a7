namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Where a score version stands: an upload is a draft until it is released.
    /// </summary>
    public enum ScoreVersionState
    {
        Unknown,
        Draft,
        Released,
    }
}
