using IZ.Core.Data;

namespace Veldetro.Core.Songs.SongCredits
{
    /// <summary>
    /// Anything credits can name as an artist: its slug id and the title shown for it.
    /// </summary>
    public interface IIAmArtist : IItemizable
    {
        string Id { get; }
        string Title { get; }
    }
}
