namespace Veldetro.Core.Songs.Scores
{
    /// <summary>Where a score version is on its way from upload to release.</summary>
    public enum ScoreVersionState
    {
        Unknown,
        Uploaded,
        Released,
    }
}
