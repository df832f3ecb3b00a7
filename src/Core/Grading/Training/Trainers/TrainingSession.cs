/*
 * Queues trainers for one practice session and hands out playable trainers from them in order. The
 * With and Add methods append trainers to Plans. GetNextScoreTrainer then walks Plans from a
 * forward-only cursor, moving on whenever a plan returns null, until the plans run out or
 * EndSessionNow marks the session ended.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Training.Trainers.Exercises;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using IZ.Core.Data;
using IZ.Core.Utils;

namespace Veldetro.Core.Grading.Training.Trainers;

public class TrainingSession : TransientObject
{
	/// <summary>
	/// Index into Plans of the trainer currently being asked for work; it is only ever incremented.
	/// </summary>
	private int _at;
	private bool _isEnded;

	public List<ITrainer> Plans { get; }
	public IUserTrainingState UserState { get; }
	public InstrumentType InstrumentType => UserState.InstrumentType;
	public KeySignature? WarmUpKey { get; }
	public double Minutes { get; }

	public void EndSessionNow() => _isEnded = true;

	public TrainingSession(IUserTrainingState user, params ITrainer[] plans) : base(user.Context)
	{
		UserState = user;
		Plans = plans.ToList();
	}

	public async ZTask<IPlayableTrainer?> GetNextScoreTrainer(IPlayableTrainer? last)
	{
		if (_isEnded || _at >= Plans.Count)
			return null;

		var next = await Plans[_at].GetNextScoreTrainer(last);
		// This check runs after the current plan was asked. When a warm-up key is set and Minutes
		// has reached the plan's warm-up limit, the trainer just returned is discarded and the
		// session yields null.
		if (WarmUpKey != null && Minutes >= UserState.PracticePlan.KeySignatureWarmUpMinutes)
			return null;
		if (next != null)
			return next;

		// The current plan is exhausted, so the method advances and recurses, skipping several
		// empty plans in one call. For example, with three plans where the first two return null,
		// the call returns the third plan's trainer.
		_at += 1;
		return await GetNextScoreTrainer(last);
	}

	public TrainingSession WithKeySignature(KeySignature key)
	{
		// Each key appends two trainers after any existing plans: a scale trainer, then a pianist
		// exercise.
		Plans.Add(new ScaleTrainer(UserState, key, null));
		Plans.Add(new VirtuosoPianistTrainer(UserState, key, null));
		return this;
	}

	public TrainingSession WithWarmUp(params KeySignature[] keys)
	{
		// Distinct drops repeated keys, so keys C, G, C add four trainers, not six.
		foreach (var key in keys.Distinct().ToList())
			WithKeySignature(key);
			
		return this;
	}
	
	public TrainingSession WithScore(Score score)
	{
		var parts = score.Parts.Where(p => p.Instrument == InstrumentType).ToList();
		if (!parts.Any())
		{
			Log.Warning("[PLAY] score has no {instrument} parts: {parts} {@score}", 
				InstrumentType, score.Parts.Select(p => p.Instrument), score);
			throw new System.ArgumentException($"The song doesn't contain any {InstrumentType} parts");
		}

		// Non-improv scores use the first matching part. Improv scores prefer a part marked as an
		// improv solo and fall back to the first part.
		var part = score.Classification != SongClassification.Improv 
			? parts[0] : parts.FirstOrDefault(p => p.IsImprovSolo) ?? parts[0];
		if (score.Classification != SongClassification.Improv && parts.Count > 1)
		{
			Log.Warning("[PLAY] score has more than one {instrument} part: {@score}", 
				InstrumentType, score);
		}
		
		// A part without a playable graph throws instead of being queued, so no trainer is added.
		if (!part.HasPlayableGraph())
		{
			Log.Warning("[PLAY] score {score} has an incomplete {instrument} graph",
				score.Id, InstrumentType);
			throw new System.InvalidOperationException($"The score's {InstrumentType} notation did not finish loading. "+
			                                           $"Please try again.");
		}
		Plans.Add(new ScorePartTrainer(UserState, part));
		return this;
	}
	
	public async ZTask<TrainingSession> AddPlayableId(PlayableIdentifier playId)
	{
		var part = await UserState.LoadPlayablePart(playId);
		Plans.Add(new ScorePartTrainer(UserState, part));
		return this;
	}

	/// <summary>
	/// Loads each challenge's part in turn, awaiting each load before the next, and queues the
	/// trainers in argument order.
	/// </summary>
	public async ZTask<TrainingSession> AddLessonChallenges(params LessonChallenge[] challenges)
	{
		foreach (var ch in challenges)
		{
			var part = await UserState.LoadPlayablePart(ch.PlayId);
			Plans.Add(new LessonChallengeTrainer(UserState, part, ch));
		}

		return this;
	}
}
