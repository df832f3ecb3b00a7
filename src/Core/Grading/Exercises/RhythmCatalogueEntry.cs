using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// A catalogued rhythm pattern that appears in one score part. A practice
    /// window that matches it is attributed to this score for rhythm skill
    /// credit.
    /// </summary>
    public sealed class RhythmCatalogueEntry
    {
        /// <summary>The pattern's id.</summary>
        public string PatternId { get; }
        /// <summary>The stage that introduced the pattern.
        /// </summary>
        public string StageId { get; }
        /// <summary>The score the pattern is credited to.</summary>
        public string ScoreId { get; }
        /// <summary>The part of the score the pattern lives in.</summary>
        public string PartId { get; }
        /// <summary>
        /// The playable indexes covering the matched note span.
        /// </summary>
        public List<long> PlayableIndexes { get; }

        /// <summary>
        /// The values are stored as given, with no null or range checks. Filtering out non-positive
        /// and duplicate indexes happens where the entry is consumed.
        /// </summary>
        public RhythmCatalogueEntry(
            string patternId,
            string stageId,
            string scoreId,
            string partId,
            List<long> playableIndexes)
        {
            PatternId = patternId;
            StageId = stageId;
            ScoreId = scoreId;
            PartId = partId;
            PlayableIndexes = playableIndexes;
        }
    }
}
