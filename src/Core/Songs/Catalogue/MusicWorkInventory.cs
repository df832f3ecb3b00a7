using System.Collections.Generic;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// The work families found under the sheet-music pages, the song ids shared between them and
    /// the plan of each.
    /// </summary>
    public class MusicWorkInventory
    {
        /// <summary>The records that point at a Song row and must follow it.</summary>
        public static readonly IReadOnlyList<string> SongRowConsumers = new[]
        {
            "Score.SongId",
            "UserFavorite.SongId",
            "CompositionSaved.SongId",
        };

        public List<string> TheorySkipped { get; } = new List<string>();
        public List<MusicWorkFamily> Families { get; } = new List<MusicWorkFamily>();
        public List<string> DuplicateSongIds { get; } = new List<string>();
        public List<MusicWorkPlan> Plans { get; } = new List<MusicWorkPlan>();
    }
}
