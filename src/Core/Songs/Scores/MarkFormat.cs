namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// The API formats a score's members are fetched in: Score holds what playing needs, Full
    /// adds the parent keys.
    /// </summary>
    public enum MarkFormat
    {
        Score,
        Full
    }
}
