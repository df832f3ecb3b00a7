/*
 * Shared trainer surface: warm-up key, grading options, a Minutes value and the user's training
 * state, plus context and logging.
 */
using IZ.Core.Contexts;
using IZ.Core.Observability;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Training {
  public interface ITrainerBase : IHaveContext, IGetLogged {
    KeySignature WarmUpKey { get; }
    GradePrepareOpts GradeOpts { get; }
    double Minutes { get; }
    IUserTrainingState UserState { get; }
  }
}
