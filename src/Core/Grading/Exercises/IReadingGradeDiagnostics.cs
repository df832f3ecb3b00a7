/*
 * Begin opens diagnostics for one attempt and returns a callback for reporting each later phase.
 */
using IZ.Core.Contexts;

namespace Veldetro.Core.Grading.Exercises {
  public interface IReadingGradeDiagnostics {
    System.Action<ReadingGradePhase> Begin(IZContext context, System.Guid attemptId);
  }
}
