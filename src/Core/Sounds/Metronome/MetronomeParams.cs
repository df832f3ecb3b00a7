using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Sounds.Metronome
{
    /// <summary>
    /// The metronome_change event: on or off, tempo, subdivision (snake case) and whether the
    /// speed trainer runs.
    /// </summary>
    public sealed class MetronomeParams : BaseParams
    {
        public bool Enabled { get; set; }
        public int Bpm { get; set; }
        public string Subdivision { get; set; }
        public bool Trainer { get; set; }
    }
}
