/*
 * Exposes a double Weight used to weight trainers.
 */
namespace Veldetro.Core.Grading.Training.Trainers.Weights {
  public interface IAmWeighted {
    double Weight { get; }
  }
}
