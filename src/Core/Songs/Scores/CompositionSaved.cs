using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// The answer to a save or a load: the kind of outcome (a CompositionSaveKind name), why,
    /// and the stored revision with its events.
    /// </summary>
    public class CompositionSaved : TransientObject
    {
        public string Kind { get; set; }
        public string Reason { get; set; }
        public uint Revision { get; set; }
        public string ScoreId { get; set; }
        public string SongId { get; set; }
        public string Title { get; set; }
        public string EventsJson { get; set; }
    }
}
