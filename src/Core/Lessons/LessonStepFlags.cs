/*
 * Lesson step flags as uint bits; no member is zero, so an empty set has no name.
 */
using System;

namespace Veldetro.Core.Lessons {
  [Flags]
  public enum LessonStepFlags : uint {
    PlayableNotSkippable = 1u << 0,
  }
}
