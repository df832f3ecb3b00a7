namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A completed upload is a Draft until the owner releases it.
    /// </summary>
    public enum ScoreVersionState
    {
        Unknown = 0,
        Draft = 1,
        Released = 2,
    }
}
