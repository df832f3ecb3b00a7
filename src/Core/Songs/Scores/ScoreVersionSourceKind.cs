namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// How a score version's source came in: uploaded by a user or imported with the catalogue.
    /// </summary>
    public enum ScoreVersionSourceKind
    {
        Unknown,
        Upload,
        Import,
    }
}
