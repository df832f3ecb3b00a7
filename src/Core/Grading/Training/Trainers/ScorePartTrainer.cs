/*
 * Trains a score part through the steps of a training plan chosen by PlanFor and cached on first
 * access. Playable ids given to the constructor restrict training: steps for other playables get
 * no trainers, while an empty restriction lets every step through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Skills.Levels;
using IZ.Core.Contexts;


namespace Veldetro.Core.Grading.Training.Trainers
{
	public class ScorePartTrainer : ScoreStepTrainer
	{
		private readonly List<string> _restrictToPlayables = new List<string>();

		private ScorePartTrainingPlan _trainingPlan;

		public ScorePartTrainingPlan TrainingPlan => _trainingPlan ??= PlanFor(Context, ScorePart);

		/// <summary>
		/// Improvised solos get an improvisation plan; otherwise the part's own
		/// plan is used when it has steps, else a default plan from the default intro levels.
		/// </summary>
		internal static ScorePartTrainingPlan PlanFor(IZContext context, ScorePart part)
		{
			if (part.IsImprovSolo)
				return context.CreateModelId<ScorePartTrainingPlan>().BeginTraining(part).ImprovPlan();

			var plan = part.TrainingPlan;
			// A part plan that is null or has no steps is replaced by a fresh default plan.
			return plan is { Steps: { Count: > 0 } } ? plan : context.CreateModelId<ScorePartTrainingPlan>().BeginTraining(part).DefaultPlan(SkillLevels.DefaultIntros);
		}

		public ScorePartTrainer(IUserTrainingState user, ScorePart scorePart, GradePrepareOpts opts = null, params PlayableIdentifier[] playIds) : base(user,
			scorePart, opts)
		{
			// Ids with playable index 0 are dropped, so passing only such ids leaves the trainer
			// unrestricted.
			_restrictToPlayables.AddRange(playIds.Where(id => id.PlayableIndex != 0).Select(id => id.ToString()));
		}

		protected override List<IScoreTrainingStep> GetSteps()
		{
			return TrainingPlan.Steps.Cast<IScoreTrainingStep>().ToList();
		}

		protected override List<IPlayableTrainer> GetStepTrainers(IScoreTrainingStep step)
		{
			if (_restrictToPlayables.Any() && !_restrictToPlayables.Contains(step.PlayableId))
				return new List<IPlayableTrainer>();

			return base.GetStepTrainers(step);
		}
	}
}
