/*
 * Describes one training step for a playable; its default GetStartingSkill uses the step's
 * StartingLevel when set, otherwise the user's skill.
 */
using Veldetro.Core.Skills.Levels;
using IZ.Core.Data.Attributes;


namespace Veldetro.Core.Grading.Training.Trainers
{

	public interface IScoreTrainingStep
	{
		string PlayableId { get; }
		SkillLevel PassingLevel { get; set; }
		[OutputIgnore]
		TrainingStepFlags Flags { get; set; }
		uint MinRewardCoins { get; set; }
		uint MaxRewardCoins { get; set; }
		uint? MaxAttempts { get; set; }
		SkillLevel? StartingLevel { get; set; }

		SkillLevel GetStartingSkill(SkillLevel userSkill) => StartingLevel ?? userSkill;
	}
}
