/*
 * Holds one user's training state for an instrument: the skill set, the current score session and
 * a cache of per-playable song skills. The interface adds default logic for skill lookup and for
 * loading a playable score part. BeginScore asks the server to prepare grading and installs the
 * returned session. UpdateGradingState stores graded skills, replaces the user's skill set for
 * this instrument and installs the returned session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Users;
using Veldetro.Core.Skills;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using IZ.Core.Observability;


namespace Veldetro.Core.Grading.Training
{

	public interface IUserTrainingState : IHaveContext, IHaveLogger, IGetLogged
	{
		InstrumentType InstrumentType { get; }
		UserSkillSet Skills { get; }
		TuneUser User { get; }
		UserPracticeSession PracticeSession { get; }
		UserScoreSession ScoreSession { get; }

		UserPracticePlan PracticePlan => PracticeDay.PracticePlan;
		UserPracticeDay PracticeDay => PracticeSession.PracticeDay;
		/// <summary>
		/// A playable with no cached state counts as MelodyIntro.
		/// </summary>
		SkillLevel GetPlayableSkillLevel(IAmPlayable p) => GetStateForPlayable(p)?.Skill ?? SkillLevel.MelodyIntro;

		SkillLevel GetScorePartSkillLevel(ScorePart scorePart, bool usingChunks = true)
		{
			var skillLevel = GetPlayableSkillLevel(scorePart);

			if (!usingChunks)
				return skillLevel;

			// Chunks are grouped by playable index and each group's first chunk stands for the
			// group, so each chunk playable is looked up once.
			var chunkLevels = scorePart.Segments.SelectMany(s => s.Chunks).GroupBy(c => c.PlayableIndex)
				.Select(p => GetPlayableSkillLevel(p.First())).ToList();

			var minChunkSkill = chunkLevels.Any() ? chunkLevels.Min() : SkillLevel.MelodyIntro;

			// The lower of the part level and lowest chunk level is returned; with no chunks
			// MelodyIntro is compared instead, so a part level above it is capped to MelodyIntro.
			return minChunkSkill < skillLevel ? minChunkSkill : skillLevel;
		}

		Task<UserScoreSession> BeginScore(ScorePart scorePart, GradePrepareOpts gradeOpts = null);
		Task LoadStateForPlayables(params IAmPlayable[] playables);

		async ZTask<ScorePart> LoadPlayablePart(PlayableIdentifier id)
		{
			// The first read goes through Cache; if that part lacks a playable graph, the score is
			// fetched again through Execute and the part looked up anew.
			var score = await Context.BeginRequest<SongsQuery>().GetScore(id.ScoreId).Cache("Score");
			var scorePart = FindPlayablePart(score, id);

			if (!scorePart.HasPlayableGraph())
			{
				ZContexts.Warning(Log, "[SCORE] cached graph for {id} is incomplete; refreshing before training", id);
				score = await Context.BeginRequest<SongsQuery>().GetScore(id.ScoreId).Execute("Score");
				scorePart = FindPlayablePart(score, id);
			}

			// Still lacking a graph after the refetch is an error.
			if (!scorePart.HasPlayableGraph())
				throw new InvalidOperationException($"Score {id.ScoreId} does not contain playable notation for {scorePart.Id}");

			return scorePart;

		}

		private ScorePart FindPlayablePart(Score score, PlayableIdentifier id)
		{
			// Without a part id the first part is used, with a warning when there are several.
			if (id.ScorePartId == null)
			{
				if (score.Parts.Count > 1)
					ZContexts.Warning(Log, "[SCORE] {id} has more than one part but no part specified", id);

				return score.Parts.FirstOrDefault() ?? throw new SystemException($"Score {id.ScoreId} has no parts");
			}

			return score.Parts.FirstOrDefault(p => p.Id == id.ScorePartId) ?? throw new Exception($"Part {id.ScorePartId} does not exist in {score.Id}");
		}

		UserSkillSong GetStateForPlayable(IAmPlayable playable);

		void UpdateGradingState(GradingResult result, ScorePart scorePart);

	}

	public class UserTrainingState : TransientObject, IUserTrainingState
	{
		public InstrumentType InstrumentType { get; }
		public TuneUser User { get; }

		/// <summary>
		/// Prefers the score session's practice session, falling back to the constructor's one
		/// before any score session exists.
		/// </summary>
		public UserPracticeSession PracticeSession => ScoreSession?.PracticeSession ?? _origSession;
		public UserScoreSession ScoreSession { get; private set; }

		public UserSkillSet Skills { get; }

		private readonly UserPracticeSession _origSession = null;
		/// <summary>
		/// Song skills keyed by playable uuid; a later save overwrites the entry for the same key.
		/// </summary>
		private readonly Dictionary<string, UserSkillSong> _states = new Dictionary<string, UserSkillSong>();

		private readonly HashSet<string> _requestedPlayables = new HashSet<string>();

		public UserTrainingState(IZContext context, TuneUser user, UserPracticeSession practiceSession, InstrumentType instrumentType)
		: base(context)
		{
			InstrumentType = instrumentType;
			User = user;

			_origSession = practiceSession;
			Skills = user.Skills.FirstOrDefault(s => s.Instrument == instrumentType) ?? UserSkillSet.Create(Context, user.Id, instrumentType);
		}

		public async Task<UserScoreSession> BeginScore(ScorePart scorePart, GradePrepareOpts gradeOpts = null)
		{
			var result = await Context.BeginRequest<GradeMutations>().GradePrepare(new GradePrepareArgs()
			{
				Context = Context,
				PracticeSessionId = PracticeSession.Id,
				ScoreId = scorePart.ScoreId,
				ScorePartId = scorePart.Id,
				ChallengeId = gradeOpts?.ChallengeId
			}).Execute();


			SetScoreSession(result, scorePart);

			ZContexts.Information(Log, "[SESSION] play [ATTEMPT] began {session} on practice session {sessionId}", ScoreSession.Id, PracticeSession.Id);

			return ScoreSession;
		}

		public async Task LoadStateForPlayables(params IAmPlayable[] playables)
		{
			// HashSet.Add is false for ids requested earlier, so only new playables reach the
			// skill query.
			SaveScoreSkills(await LoadUserSkills(Context, playables.Where(p => _requestedPlayables.Add(p.PlayableId)).ToArray()));
		}

		private void SaveScoreSkills(params UserSkillSong[] skills)
		{
			foreach (var state in skills)
			{
				_states[state.GetPlayableUuid()] = state;
			}
		}

		public void UpdateGradingState(GradingResult result, ScorePart scorePart)
		{
			ZContexts.Information(Log,"[GRADE] saving {count} song skills with {day}", result.Skills.Songs.Count, result.Session.PracticeSession.PracticeDay);

			SaveScoreSkills(result.Skills.Songs.ToArray());
			// The user's skill sets for this instrument are removed before the graded set is
			// added.
			User.Skills.RemoveAll(s => s.Instrument == InstrumentType);
			User.Skills.Add(result.Skills);

			SetScoreSession(result.Session, scorePart);
		}



		private void SetScoreSession(UserScoreSession session, ScorePart scorePart)
		{
			session.UserId = User.Id;
			session.User = User;
			ScoreSession = session;

			ScoreSession.ScorePart = scorePart;
			ScoreSession.ScorePartScore = scorePart.Score;
		}


		public UserSkillSong GetStateForPlayable(IAmPlayable playable)
		{
			// Returns null when the playable's skills were never loaded or saved.
			return _states.GetValueOrDefault(SkillKey(playable));
		}

		/// <summary>
		/// Segments are keyed by their score, part and playable index;
		/// any other playable by its own id.
		/// </summary>
		private static string SkillKey(IAmPlayable playable) => playable is ScoreSegment seg
			? PlayableIdentifier.GetPlayableUuid(seg.ScorePartScoreId, seg.ScorePartId, seg.PlayableIndex)
			: playable.PlayableId;

		private static async Task<UserSkillSong[]> LoadUserSkills(IZContext context, params IAmPlayable[] playables)
		{
			// An empty input makes no request; otherwise skills are queried by distinct score id,
			// using the first playable's instrument for all.
			return playables.Any()
				? await context.BeginRequest<SkillQuery>()
					.GetSkillScores(playables.Select(p => p.PracticeScorePart.ScoreId).Distinct().ToList(),
						playables.First().PracticeScorePart.Instrument)
					.Execute()
				: new UserSkillSong[0];
		}
	}
}
