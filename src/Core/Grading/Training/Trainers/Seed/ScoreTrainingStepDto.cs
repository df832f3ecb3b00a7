/*
 * Transfer shapes for training steps and plans. A step DTO carries the passing level, flags, coin
 * range, attempt cap and starting level, and CopyToStep writes them onto a live
 * IScoreTrainingStep. Plan metadata is just a list of step metadata.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using IZ.Core.Data;

namespace Veldetro.Core.Grading.Training.Trainers.Seed;

public class ScoreTrainingStepDto : TransientObject
{
	public SkillLevel PassingLevel { get; set; }

	[OutputIgnore]
	public TrainingStepFlags Flags { get; set; }
	
	/// <summary>
	/// Flags is left out of output. FlagVal exposes the same bits as a raw uint and casts back to
	/// the enum on set, so writing either property changes both.
	/// </summary>
	public uint FlagVal { get => (uint)Flags; set => Flags = (TrainingStepFlags)value; }

	public uint MinRewardCoins { get; set; }
	public uint MaxRewardCoins { get; set; }
	public uint? MaxAttempts { get; set; }
	public SkillLevel? StartingLevel { get; set; }
	
	/// <summary>
	/// Copies every field, including null MaxAttempts or StartingLevel, overwriting what the target
	/// held.
	/// </summary>
	public void CopyToStep(IScoreTrainingStep other)
	{
		other.PassingLevel = PassingLevel;
		other.Flags = Flags;
		other.MinRewardCoins = MinRewardCoins;
		other.MaxRewardCoins = MaxRewardCoins;
		other.MaxAttempts = MaxAttempts;
		other.StartingLevel = StartingLevel;
	}

	public ScoreTrainingStepDto() : base(null) { }
}

public class TrainingStepMeta : ScoreTrainingStepDto{}
public class TrainingPlanMeta : TransientObject
{
	public List<TrainingStepMeta> Steps { get; set; } = new List<TrainingStepMeta>();

	public TrainingPlanMeta() : base(null) { }
}
