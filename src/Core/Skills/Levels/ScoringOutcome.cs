/*
 * Outcomes are valued in tens, so they order from below-skill failure up to above-skill success.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Levels {
  public enum ScoringOutcome {
    None = 0,
    BelowSkillFailure = 10,
    BelowSkillSuccess = 30,
    AtSkillFailure = 40,
    AtSkill = 50,
    AtSkillSuccess = 60,
    AboveSkillFailure = 80,
    AboveSkillSuccess = 90,
  }
}
