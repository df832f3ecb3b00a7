namespace Veldetro.Core.Songs.SongCredits
{
    /// <summary>
    /// A score or the seed description of one: what credits are written for.
    /// </summary>
    public interface IScore
    {
    }
}
