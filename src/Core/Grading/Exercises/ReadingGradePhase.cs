/*
 * Phase values taken by the callback that IReadingGradeDiagnostics.Begin returns.
 */
namespace Veldetro.Core.Grading.Exercises {
  public enum ReadingGradePhase {
    Locked,
    Graded,
    Committed,
    Unconfirmed,
  }
}
