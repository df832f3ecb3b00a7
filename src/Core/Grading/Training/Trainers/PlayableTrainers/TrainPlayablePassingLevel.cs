/*
 * Trains one playable by raising the graded skill level one step per attempt. It runs from a
 * computed starting level up to a passing level, after which the base trainer finishes.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores.Playables;
using IZ.Core.Contexts;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
	[ApiDocs("Requires a user get a papssing grade at the specified level")]
	public class TrainPlayablePassingLevel : PlayableTrainer
	{
		private SkillLevel PassingLevel { get; }
		private int LevelDelta => (int) PassingLevel - (int) StartSkill;
		private SkillLevel UserSkill { get; }
		private SkillLevel StartSkill { get; }

		private TrainPlayablePassingLevel(IZContext context, IUserTrainingState user,
												SkillLevel? startingLevel, SkillLevel? passingLevel, GradePrepareOpts opts, IAmPlayable playable) : base(context, user, opts, playable)
		{
			UserSkill = user.GetPlayableSkillLevel(playable);
			StartSkill = GetStartingSkillLevel(playable, startingLevel ?? UserSkill);
			// Without an explicit passing level, the target is one step above the start, stepping
			// through the score part's intro levels.
			PassingLevel = passingLevel ?? StartSkill.AddSkillLevels(1, playable.PracticeScorePart.IntroLevels);
		}

		public TrainPlayablePassingLevel(IZContext context, IUserTrainingState user, SkillLevel passingLevel, GradePrepareOpts opts, IAmPlayable playable) : this(context, user, null, passingLevel, opts, playable) { }
		/// <summary>
		/// The delegated constructor first sets the one-step default, and this body then replaces
		/// it with numLevels steps above the start.
		/// </summary>
		public TrainPlayablePassingLevel(IZContext context, IUserTrainingState user, int numLevels, GradePrepareOpts opts, IAmPlayable playable) : this(context, user, null, null, opts, playable) { PassingLevel = StartSkill.AddSkillLevels(numLevels, playable.PracticeScorePart.IntroLevels); }
		public TrainPlayablePassingLevel(IZContext context, IUserTrainingState user, IScoreTrainingStep step, GradePrepareOpts opts, IAmPlayable playable, SkillLevel startingLevel) : this(context, user, startingLevel, step.PassingLevel, opts, playable) { }

		protected override GradingOptions GetGradingOptions(IAmPlayable playable, GradedAttempt lastAttempt)
		{
			// Each next attempt is one level above the last attempt's level, whatever its grade.
			// E.g. start S and passing S+2 give attempts at S, S+1 and S+2, then null, which ends
			// training.
			var skill = lastAttempt == null ? StartSkill : lastAttempt.Options.Skill.AddSkillLevels(1, playable.PracticeScorePart.IntroLevels);
			Log.Information("[NEXT] {last} + 1 = {next}", lastAttempt?.Options.Skill, skill);
			return skill <= PassingLevel ? playable.ToGradingOptions().WithSkillLevel(skill) : null;
		}

		public override string ToString() => $@"<{GetType().Name}#{CurrentPlayable.PlayableId} at={UserSkill} from={StartSkill} thru={PassingLevel} />";
	}
}
