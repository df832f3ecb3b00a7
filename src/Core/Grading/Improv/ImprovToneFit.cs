/*
 * How an improvised note fits: chord tone, scale tone, or outside both.
 */
namespace Veldetro.Core.Grading.Improv {
  public enum ImprovToneFit {
    ChordTone,
    ScaleTone,
    Outside,
  }
}
