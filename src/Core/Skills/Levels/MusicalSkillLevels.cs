/*
 * Holds three SkillLevel values for playing, reading and listening.
 */
namespace Veldetro.Core.Skills.Levels;

public sealed class MusicalSkillLevels
{
	public SkillLevel Playing { get; set; }
	public SkillLevel Reading { get; set; }
	public SkillLevel Listening { get; set; }
}
