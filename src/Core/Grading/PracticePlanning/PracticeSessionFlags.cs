/*
 * Session flags as uint bits; Review is the only flag defined.
 */
using System;

namespace Veldetro.Core.Grading.PracticePlanning {
  [Flags]
  public enum PracticeSessionFlags : uint {
    None = 0u,

    Review = 1u << 0,
  }
}
