/*
 * Trains a single lesson challenge: the challenge id goes into grade preparation, and the
 * challenge itself is the only training step, handed out once.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Scores;


namespace Veldetro.Core.Grading.Training.Trainers
{
	/// <summary>
	/// Trains the challenges of a lesson as score training steps, once per trainer.
	/// </summary>
	public class LessonChallengeTrainer : ScoreStepTrainer
	{
		public LessonChallenge Challenge { get; }
		private readonly List<LessonChallenge> _challenges;
		private bool _trained;

		public LessonChallengeTrainer(IUserTrainingState user, ScorePart scorePart, LessonChallenge challenge)
			: base(user, scorePart, new GradePrepareOpts().WithChallengeId(challenge.Id))
		{
			Challenge = challenge;
			_challenges = new List<LessonChallenge> { challenge };
		}

		protected override List<IScoreTrainingStep> GetSteps()
		{
			// After the first call every later call yields no steps, so the challenge is trained
			// at most once per trainer instance.
			if (_trained)
				return new List<IScoreTrainingStep>();

			_trained = true;
			return _challenges.Cast<IScoreTrainingStep>().ToList();
		}
	}
}
