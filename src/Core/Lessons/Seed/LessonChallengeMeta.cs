using IZ.Core.Data;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Lessons.Seed
{
    /// <summary>
    /// One challenge of a step's json, as <see cref="LessonChallenge" /> stores it.
    /// </summary>
    public class LessonChallengeMeta : TransientObject
    {
        public string PlayableId { get; set; }
        public SkillLevel PassingLevel { get; set; }
        public SkillLevel? StartingLevel { get; set; }
        public uint MinRewardCoins { get; set; }
        public uint MaxRewardCoins { get; set; }
        public uint? MaxAttempts { get; set; }
        public uint FlagVal { get; set; }
    }
}
