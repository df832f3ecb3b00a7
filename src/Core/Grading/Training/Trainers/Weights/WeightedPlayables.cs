/*
 * Ranks a set of playables for one score part and picks the next one to practise. The constructor
 * weights each playable, drops excluded ones and sorts by descending weight. GetNextPlayable then
 * filters by skill and chooses from the top of that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using IZ.Core.Data;

namespace Veldetro.Core.Grading.Training.Trainers.Weights;

public class WeightedPlayables : TransientObject
{
	private readonly Random _random = new Random();

	public ScorePart ScorePart { get; }
	private List<WeightedPlayable> PlayableWeights { get; }
	public double MaxWeight { get; }
	
	public WeightedPlayables(IUserTrainingState state, ScorePart scorePart, params IAmPlayable[] playables) 
		: base(state.Context)
	{
		ScorePart = scorePart;
		PlayableWeights = playables
			.Select(p => new WeightedPlayable(Context, p, state))
			.Where(p => !p.IsExcluded()).ToList();
		PlayableWeights.Sort((a, b) => b.Weight.CompareTo(a.Weight));
		// Zero when every playable was excluded.
		MaxWeight = PlayableWeights.Any() ? PlayableWeights.Max(s => s.Weight) : 0;
	}

	/// <summary>
	/// Picks at random among the first shuffle eligible entries, so a shuffle of 3 yields one of
	/// the three heaviest at or below maxSkill. A shuffle of 1 or less returns the heaviest, and
	/// null is returned when none qualify.
	/// </summary>
	public WeightedPlayable? GetNextPlayable(SkillLevel maxSkill, int shuffle = 1)
	{
		var eligible = PlayableWeights.Where(p => p.CurrentSkillLevel <= maxSkill).ToList();
		if (!eligible.Any())
			return null;
			
		shuffle = Math.Min(eligible.Count, shuffle);
		if (shuffle <= 1)
			return eligible.First();
			
		return eligible[_random.Next(0, shuffle)];
	}

	public override string ToString()
		=> $"<{ScorePart.GetScoreUuid()} x{PlayableWeights.Count} " +
		   $"MAX:{MaxWeight.FractionPct()} {string.Join(", ", PlayableWeights)}>";
}
