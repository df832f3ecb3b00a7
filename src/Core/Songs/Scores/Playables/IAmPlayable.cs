using System.Collections.Generic;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Playables
{
    /// <summary>
    /// A stretch of a part that can be practised on its own: a whole part, a segment or a chunk.
    /// </summary>
    public interface IAmPlayable : IBeatSpan
    {
        string PlayableId { get; }
        long PlayableIndex { get; }
        string PlayableHeading { get; }
        ScorePart PracticeScorePart { get; }
        MeasureRange MeasureRange { get; }
        List<KeySignature> PracticeKeySignatures { get; }
        int ChunkCount { get; }
        short Popularity { get; }
        short Difficulty { get; }
    }
}
