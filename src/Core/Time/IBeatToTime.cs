using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Time
{
    /// <summary>
    /// Anything whose tempo changes turn division ticks into seconds (see BeatToTime).
    /// </summary>
    public interface IBeatToTime
    {
        List<ScoreTempo> Tempos { get; }
    }
}
