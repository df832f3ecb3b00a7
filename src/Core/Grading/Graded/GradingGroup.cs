/*
 * Flag groups for grading; each named value is its own bit and None is zero.
 */
using System;

namespace Veldetro.Core.Grading.Graded {
  [Flags]
  public enum GradingGroup {
    None,
    Accuracy = 1,
    Timing = 2,
    Dynamics = 4,
    Precision = 8,
    Halted = 16,
    WarmUp = 32,
  }
}
