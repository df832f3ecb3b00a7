/*
 * Step flags; None is zero and MelodyIntro is bit 0.
 */
using System;

namespace Veldetro.Core.Grading.Training.Trainers {
  [Flags]
  public enum TrainingStepFlags {
    None,

    MelodyIntro = 1 << 0,
  }
}
