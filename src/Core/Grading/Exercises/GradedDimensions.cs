/*
 * Single-bit flags naming graded dimensions; None means nothing is graded.
 */
using System;

namespace Veldetro.Core.Grading.Exercises {
  [Flags]
  public enum GradedDimensions {
    None     = 0,
    Accuracy = 1 << 0,
    Timing   = 1 << 1,
    Dynamics = 1 << 2,
    Pitch    = 1 << 3,
  }
}
