using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.SkillMaps
{
    /// <summary>
    /// The learner's skill on each playable chunk of a score part, by playable index, and on the
    /// part as a whole, read once from the training state.
    /// </summary>
    public class ScorePartSkillMap
    {
        public ScorePart ScorePart { get; }

        public SkillLevel PartLevel { get; }

        public IReadOnlyDictionary<long, SkillLevel> ChunkLevels { get; }

        public ScorePartSkillMap(IUserTrainingState state, ScorePart scorePart)
        {
            ScorePart = scorePart;
            PartLevel = state.GetScorePartSkillLevel(scorePart);
            ChunkLevels = scorePart.Segments.SelectMany(s => s.Chunks)
                                   .GroupBy(c => c.PlayableIndex)
                                   .ToDictionary(g => g.Key, g => state.GetPlayableSkillLevel(g.First()));
        }
    }
}
