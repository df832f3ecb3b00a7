/*
 * Which hand, with Unknown as zero so a default value reads as unknown.
 */
namespace Veldetro.Core.Grading.Gradings {
  public enum FallingHand {
    Unknown = 0,
    Right = 1,
    Left = 2,
  }
}
