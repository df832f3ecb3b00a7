/*
 * Steps through a fixed list of playables that all share one practice score part. For the current
 * playable it asks a subclass for grading options, and moves to the next playable once the
 * subclass returns null. Callers alternate GetNextGradingOptions for new steps with
 * GetRetryGradingOptions for repeats. Retries add up minutes, which warm-up mode compares with the
 * practice plan's target to stop early.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Serilog.Events;
using Veldetro.Core.Skills;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using IZ.Core.Contexts;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers
{
	public abstract class PlayableTrainer : TransientObject, IPlayableTrainer
	{
		/// <summary>
		/// Index of the playable being trained; it only increases, and reaching Playables.Length
		/// marks the trainer complete.
		/// </summary>
		private int _at = 0;
		protected abstract GradingOptions GetGradingOptions(IAmPlayable playable, GradedAttempt lastAttempt);
		public IUserTrainingState UserState { get; }
		public ScorePart ScorePart { get; }
		public IAmPlayable[] Playables { get; }
		public IAmPlayable CurrentPlayable => Playables[_at];
		public KeySignature WarmUpKey { get; private set; }
		public GradePrepareOpts GradeOpts { get; private set; }
		public double Minutes { get;  private set; }

		public PlayableTrainer AsWarmup(KeySignature key)
		{
			WarmUpKey = key;
			return this;
		}

		public List<IPlayableTrainer> ToTrainingList()
		{
			return new List<IPlayableTrainer> {this};
		}

		public virtual async Task<GradingOptions> GetNextGradingOptions(GradedAttempt completedAttempt)
		{
			if (_at >= Playables.Length)
			{
				Log.Information("[TRAIN] {type} at {at} is complete", GetType().Name, _at);
				return null;
			}

			await UserState.LoadStateForPlayables(CurrentPlayable);
			GradingOptions options = GetGradingOptions(CurrentPlayable, completedAttempt);
			if (options == null)
			{
				// A null from the subclass means this playable is done, so the trainer advances
				// and recurses with no previous attempt, and the next playable starts from its own
				// starting level.
				_at++;
				if (_at >= Playables.Length) return null;
				options = await GetNextGradingOptions(null);
			}

			if (WarmUpKey != null)
			{
				// Warm-up time is the larger of the retry minutes counted here and the session's
				// warm-up total; e.g. 4 here and 6 in the session give 6, which against a 5-minute
				// target ends training even when options exist.
				var mins = Math.Max(Minutes, UserState.PracticeSession.MinutesWarmup);
				Log.Information("[WARM-UP] hit {min}/{@targ}", mins, UserState.PracticePlan.KeySignatureWarmUpMinutes);
				if (mins >= UserState.PracticePlan.KeySignatureWarmUpMinutes) return null;
				if (options != null) options.Focus = options.Focus | GradingGroup.WarmUp;
			}
			
			return options;
		}

		public Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt)
		{
			Minutes += completedAttempt.Minutes;
			return Task.FromResult(completedAttempt.GetDefaultRetryOptions());
		}

		protected SkillLevel GetStartingSkillLevel(IAmPlayable playable, SkillLevel skill)
		{
			// Below Beginner the level must be one of the score part's intro levels: an unlisted
			// level moves to the first later listed one in list order, or to TotalBeginner when
			// none is later.
			if (skill < SkillLevel.Beginner)
			{
				var introLevels = playable.PracticeScorePart.IntroLevels.ToList();
				if (!introLevels.Contains(skill))
				{
					var idx = introLevels.FindIndex(l => l > skill);
					if (idx < 0) return SkillLevel.TotalBeginner;
					return introLevels[idx];
				}
				if (skill.IsNew() && !(playable is ScoreChunk))
				{
					var idx = introLevels.FindIndex(l => !l.IsNew());
					if (idx < 0) return SkillLevel.TotalBeginner;
					return introLevels[idx];
				}
			}
			// Levels from Beginner up to below Advanced pass through unchanged, and anything from
			// Advanced up becomes Expert.
			return skill < SkillLevel.Advanced ? skill : SkillLevel.Expert;
		}

		protected PlayableTrainer(IZContext context, IUserTrainingState user, GradePrepareOpts opts, params IAmPlayable[] playables) : base(context)
		{
			UserState = user;
			Playables = playables;
			GradeOpts = opts;
			if (!Playables.Any()) throw new ArgumentException("No playables provided");
			ScorePart = playables.First().PracticeScorePart;
			if (Playables.Any(p => p.PracticeScorePart != ScorePart)) throw new ArgumentException("PlayableTrainer got multiple different ScoreParts");
		}

		public override string ToString() => $"<{GetType().Name} [{_at} / {Playables.Length}]>{CurrentPlayable}";
	}
}
