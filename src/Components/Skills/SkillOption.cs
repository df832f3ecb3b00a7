/*
 * Entries for the skill selector's option list, each carrying a skill level and a speed
 * percentage. Tempo options label themselves with the percentage and the scaled bpm, intro options
 * with a lowercased level description, and ToString prints both fields for debugging.
 */
using System;
using Veldetro.Core.Skills.Levels;
using IZ.Core.Data;

namespace Components.Skills
{
    public abstract class SkillOption : IItemizable<string>
    {
        public SkillLevel SkillLevel { get; }
        public int Speed { get; protected set; }

        protected SkillOption(SkillLevel skillLevel)
        {
            SkillLevel = skillLevel;
        }

        public abstract string ItemId { get; }

        public override string ToString()
        {
            var type = GetType().Name;
            return $"<{type}> {SkillLevel} @{Speed}% />";
        }
    }

    public class SkillOptionTempo : SkillOption
    {
        private readonly ushort _bpm;

        public override string ItemId => $"{Speed}% ({_bpm} bpm)";

        public SkillOptionTempo(SkillLevel skillLevel, int percent, ushort bpm) : base(skillLevel)
        {
            Speed = percent;
            // For example, bpm 120 at 75 percent gives Math.Round(90.0) = 90, so ItemId reads "75%
            // (90 bpm)".
            _bpm = (ushort)Math.Round(bpm * (percent / 100.0));
        }
    }

    public class SkillOptionIntro : SkillOption
    {
        public override string ItemId { get; }

        public SkillOptionIntro(SkillLevel skillLevel) : base(skillLevel)
        {
            // Speed is never set here, so intro options keep the default of 0.
            ItemId = SkillLevels.GetDescription(skillLevel, 0).ToLowerInvariant();
        }
    }
}
