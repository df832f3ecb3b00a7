/*
 * Trainer contract that chooses the next playable trainer, given the one used last.
 */
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;

namespace Veldetro.Core.Grading.Training.Trainers {
  /// <summary>
  /// ITrainerBase already brings IHaveContext and IGetLogged, so listing them again here adds no
  /// members.
  /// </summary>
  [ApiDocs("The job is to select ScoreParts to be trained by IScoreTrainers")]
  public interface ITrainer : ITrainerBase, IHaveContext, IGetLogged {
    [ApiDocs("Pick the next scorePart (and training technique)")]
    ZTask<IPlayableTrainer> GetNextScoreTrainer(
      IPlayableTrainer last);
  }
}
