using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Sounds;

namespace Veldetro.Core.Songs
{
    /// <summary>
    /// Hub search facets for songs: the breadth picker (instrument, genre, and
    /// classification), resettable to music-only.
    /// </summary>
    public static class SongSearchFacets
    {
        /// <summary>
        /// Fixed order; the picker lists instruments in this sequence.
        /// </summary>
        public static readonly IReadOnlyList<InstrumentType> Instruments = new List<InstrumentType>
        {
            InstrumentType.Piano,
            InstrumentType.Organ,
            InstrumentType.Guitar,
            InstrumentType.Bass
        };

        /// <summary>
        /// Catalogue genres, without Generic.
        /// </summary>
        public static readonly IReadOnlyList<MusicGenre> Genres = MusicGenres.GetAll()
            .Where(g => g != MusicGenre.Generic)
            .ToList();

        /// <summary>
        /// Music comes first, matching the music-only default in HubDefaults.
        /// </summary>
        public static readonly IReadOnlyList<SongClassification> Classifications = new List<SongClassification>
        {
            SongClassification.Music,
            SongClassification.Exercise
        };

        /// <summary>
        /// Page size for the hub's search results.
        /// </summary>
        public const int MaxResults = 48;

        /// <summary>
        /// Default hub-browse args: music only. Exercises stay off until the
        /// user broadens the filter.
        /// </summary>
        public static SearchSongsArgs HubDefaults(IZ.Core.Contexts.IZContext context) => new SearchSongsArgs
        {
            Context = context,
            Classifications = new List<SongClassification> { SongClassification.Music },
            Instruments = new List<InstrumentType>(),
            Genres = new List<MusicGenre>()
        };

        public static string Name(InstrumentType instrument) => instrument.ToString();

        public static string Name(MusicGenre genre) => MusicGenres.ToName(genre);

        /// <summary>
        /// Every classification other than Exercise is shown as Music.
        /// </summary>
        public static string Name(SongClassification classification) =>
            classification == SongClassification.Exercise
                ? "Exercises"
                : "Music";

        /// <summary>
        /// A null list counts as zero. With HubDefaults this gives 1, from the single Music
        /// classification.
        /// </summary>
        public static int SelectedCount(SearchSongsArgs args) =>
            (args.Instruments?.Count ?? 0) +
            (args.Genres?.Count ?? 0) +
            (args.Classifications?.Count ?? 0);

        /// <summary>
        /// Adds the value to the selection, or removes it when already chosen
        /// (one chip toggles). Returns null for an empty selection: the filter
        /// then counts as off, matching an args with no list set.
        /// </summary>
        public static List<T> Toggle<T>(List<T> selected, T value)
        {
            // Always copies, so the caller's list is never mutated and a null selection is treated
            // as empty.
            var next = selected == null ? new List<T>() : new List<T>(selected);
            // Remove returns false when the value was absent, so one call either clears a chosen
            // chip or adds a new one; duplicates never build up.
            if (!next.Remove(value)) next.Add(value);
            // Null rather than an empty list, so a cleared facet matches an args that never set
            // it.
            return next.Count == 0 ? null : next;
        }
    }
}
