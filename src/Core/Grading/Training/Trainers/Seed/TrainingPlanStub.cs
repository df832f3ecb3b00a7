/*
 * Typed id stubs for seed data that point at a training plan or a training step; the cast on null
 * picks which base constructor overload applies.
 */
using IZ.Core.Data.Attributes;
using IZ.Core.Data.Seeds;

namespace Veldetro.Core.Grading.Training.Trainers.Seed;

public class TrainingPlanStub : DataStubId<ScorePartTrainingPlan>
{
	public TrainingPlanStub() : base((ScorePartTrainingPlan?)null) { }
}

public class TrainingStepStub : DataStubId<ScorePlayableTrainingStep>
{
	public TrainingStepStub() : base((ScorePlayableTrainingStep?)null) { }
}
