/*
 * Contract for a trainer tied to one ScorePart: after each graded attempt, the caller asks it for
 * grading options for the next attempt or a retry, and it can build a skill map for that part.
 */
using System.Threading.Tasks;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Training.SkillMaps;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;

[ApiDocs("Training for a specific ScorePart; a child of ITrainingPlan that represents a Grader instance")]
public interface IPlayableTrainer : ITrainerBase, IHaveContext, IHaveLogger, IGetLogged
{
	ScorePart ScorePart { get; }
	Task<GradingOptions> GetNextGradingOptions(GradedAttempt completedAttempt);
	Task<GradingOptions> GetRetryGradingOptions(GradedAttempt completedAttempt);

	/// <summary>
	/// Default implementation: each call builds a new map from the inherited UserState and this
	/// ScorePart.
	/// </summary>
	ScorePartSkillMap CreateSkillMap() => new ScorePartSkillMap(UserState, ScorePart);
}
