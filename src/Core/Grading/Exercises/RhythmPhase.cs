/*
 * Rhythm exercise stages, numbered from zero in declaration order.
 */
namespace Veldetro.Core.Grading.Exercises {
  public enum RhythmPhase {
    Demonstrate,
    CountIn,
    Tap,
    Result,
  }
}
