using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// What playing a lesson's challenges takes. <see cref="Seconds" /> is null unless every
    /// challenge resolved, so a lesson never states a workload it cannot back.
    /// </summary>
    public class LessonWorkloadResult
    {
        public List<LessonWorkloadPlay> Plays { get; set; } = new();

        public List<LessonWorkloadChallenge> UnresolvedChallenges { get; set; } = new();

        public IEnumerable<string> Unresolved => UnresolvedChallenges.Select(c => c.PlayableId);

        public decimal? Seconds => Plays.Count > 0 && UnresolvedChallenges.Count == 0
            ? Plays.Sum(p => p.Seconds)
            : null;
    }
}
