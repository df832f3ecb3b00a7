/*
 * Scores a playable for selection as a popularity boost minus a penalty for the gap between a
 * target difficulty and the playable's difficulty, both as fractions. Playables the user has a
 * record for use their recorded skill. Unrecorded ones use the playable's difficulty and
 * popularity plus the user's key signature skills. IsExcluded treats any weight at or below
 * double.Epsilon as excluded.
 */
using System;
using IZ.Core;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.Grading.Training.Trainers.Weights;

public static class Weighteds
{
	public static bool IsExcluded(this IAmWeighted w) => w.Weight <= double.Epsilon;
}

public class WeightedPlayable : TransientObject, IAmWeighted
{
	public IAmPlayable Playable { get; }
	public int Age { get; } = -1;
	public double Weight { get; protected set; }
	public double PopularityBoost { get; }
	public double RelativeDifficulty { get; }
	public double AppropriateDifficulty { get; }
	public double DifficultyPenality { get; }
	public UserSkillSong? Skill { get; }
	public int PlayCountTotal => Skill?.PlayCount ?? 0;
	public SkillLevel CurrentSkillLevel => Skill?.Skill ?? SkillLevel.MelodyIntro;
	
	public WeightedPlayable(IZContext context, IAmPlayable playable, IUserTrainingState state) : base(context)
	{
		Playable = playable;
		Skill = state.GetStateForPlayable(playable);
		if (Skill != null)
		{
			PopularityBoost = 1;
			// Age is in whole minutes since the last play and stays -1 when the user has no
			// record.
			Age = (int)(ZEnv.Now - Skill.LastPlayedAt).TotalMinutes;
			// The target is one level above the current skill. Relative difficulty adds
			// Score/10000, so a score of 5000 adds 0.5.
			AppropriateDifficulty = ((SkillLevel)((int)Skill.Skill+1)).ToDifficultyFraction();
			RelativeDifficulty = Skill.Skill.ToDifficultyFraction() + Skill.Score/10000d;
		}
		else
		{
			var diff = playable.Difficulty.ToFraction();
			PopularityBoost = playable.Popularity.ToFraction();
			AppropriateDifficulty = 0;
			RelativeDifficulty = diff;
			foreach (var key in playable.PracticeKeySignatures)
			{
				// Each key's difficulty is the user's performance skill in that key, or one level
				// above the key's base level when no skill is recorded. The target becomes the
				// average over keys, and relative difficulty becomes the hardest key plus the base
				// difficulty.
				var keyDiff = (state.Skills.GetKeySignatureSkill(key, PracticeDomain.Performance)?.Skill ??
				               (SkillLevel)((int)key.GetBaseSkillLevel() + 1))
					.ToDifficultyFraction();
				AppropriateDifficulty += keyDiff;
				RelativeDifficulty = Math.Max(RelativeDifficulty, keyDiff + diff);
			}

			if (playable.PracticeKeySignatures.Count > 1)
				AppropriateDifficulty /= playable.PracticeKeySignatures.Count; 
		}
			
		// The penalty is capped at 1. For example, popularity 0.8 with target 0.5 and relative 0.7
		// gives a penalty of 0.2 and a weight of 0.6. Negative popularity forces the weight to 0.
		DifficultyPenality = Math.Min(1, Math.Abs(AppropriateDifficulty - RelativeDifficulty));
			
		Weight = PopularityBoost < 0 ? 0 : PopularityBoost - DifficultyPenality;
	}
	
	public override string ToString()
		=> $"<{Playable.PlayableIndex} W:{Weight.FractionPct()} Age:{Age} S:{CurrentSkillLevel} = " +
		   $"(P:{PopularityBoost.FractionPct()} - D:{DifficultyPenality.FractionPct()}) " +
		   $"TD:{AppropriateDifficulty.FractionPct()} RD:{RelativeDifficulty.FractionPct()}>";
}
