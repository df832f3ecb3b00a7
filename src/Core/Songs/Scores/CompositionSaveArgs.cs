using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A request to save a composition's events (as JSON): SaveId and Hash make a repeated save
    /// a replay, ExpectedRevision refuses a save over a newer one, Finalize turns the draft into
    /// a song.
    /// </summary>
    public class CompositionSaveArgs : TransientObject
    {
        public string ScoreId { get; set; }
        public string SourceSongId { get; set; }
        public string SaveId { get; set; }
        public string Hash { get; set; }
        public uint? ExpectedRevision { get; set; }
        public string Title { get; set; }
        public bool Finalize { get; set; }
        public string EventsJson { get; set; }
    }
}
