/*
 * Four broad skill groups, numbered 0 to 3.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Levels {
  public enum SkillLevelGroup {
    Beginner,
    Intermediate,
    Advanced,
    Expert
  }
}
