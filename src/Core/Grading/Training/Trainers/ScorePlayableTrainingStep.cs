using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Grading.Training.Trainers;

/// <summary>
/// The definition of a training step
/// </summary>
/// <param name="Number">the number of this step in the list of steps</param>
/// <param name="StartingLevel">the level to start at, as recommended by the previous training step</param>
/// <param name="PassingLevel">the level at which to unlock the next level</param>
/// <param name="MinRewardCoins">the minimum reward coins value</param>
/// <param name="MaxRewardCoins">the maximum reward coins value</param>
/// <param name="MaxAttempts">the amount of attempts after which the minimum reward coins are awarded</param>
/// <param name="Flags">the special step flags such as "melody"</param>
public class ScorePlayableTrainingStep : ModelId, IScoreTrainingStep
{
    public int Number { get; set; }
    [MaxLength(128)]
    public string PlayableId { get; set; }
    public SkillLevel PassingLevel { get; set; }
    public uint MinRewardCoins { get; set; }
    public uint MaxRewardCoins { get; set; }
    /// <summary>
    /// Null leaves attempts unlimited as far as this model states.
    /// </summary>
    public uint? MaxAttempts { get; set; }
    /// <summary>
    /// Null when the plan does not fix a start; only the improv plan sets it here.
    /// </summary>
    public SkillLevel? StartingLevel { get; set; }
    [OutputIgnore]
    public TrainingStepFlags Flags { get; set; }
    [NotMapped]
    public uint FlagVal { get => (uint)Flags; set => Flags = (TrainingStepFlags)(int)value; }

    [MaxLength(128), ApiFormat("Full")]
    public string ScorePartTrainingPlanId { get; set; } 
    public ScorePartTrainingPlan ScorePartTrainingPlan { get; set; }

    public override string ToString() => $"<{PlayableId} from={StartingLevel} to={PassingLevel} />";
}
