using System.Linq;

namespace Veldetro.Core.Lessons {

  /// <summary>
  /// Advancement arithmetic for <see cref="LessonProgress"/>: where a lesson
  /// picks up and when step progress may move it.
  /// </summary>
  public static class LessonResume {

    /// <summary>
    /// The step after the given one once its requirement is met; the given
    /// step itself otherwise, which parks resume there until the requirement
    /// is met. Null when no later step exists.
    /// </summary>
    public static LessonStep After(Lesson lesson, LessonProgress progress, LessonStep step) {
      // Unmet requirements keep resume on the same step, so After can return the step it was
      // given.
      if (!LessonPath.HasMetRequirement(step, progress)) {
        return step;
      }

      return lesson.Steps.Where(s => s.Order > step.Order).OrderBy(s => s.Order).FirstOrDefault();
    }

    /// <summary>
    /// Whether step progress may move the lesson to target: never backwards,
    /// and never clobbering a lesson already complete. A null target (a
    /// lesson with no steps) may always be moved to while the lesson is not
    /// complete.
    /// </summary>
    public static bool MovesForward(LessonProgress progress, LessonStep target) {
      // A complete lesson, including a negative order, never moves, so finishing it is not undone.
      if (progress.IsComplete) {
        return false;
      }

      if (target == null) {
        return true;
      }

      // Equal orders pass, so reapplying the current step is allowed; only moves to a lower order
      // are refused.
      return progress.CurrentStepOrder <= target.Order;
    }

    /// <summary>
    /// Moves the lesson to target (null for a lesson with no steps, which
    /// sets the order to -1) when <see cref="MovesForward"/> allows it.
    /// </summary>
    public static void Apply(LessonProgress progress, LessonStep target) {
      if (!MovesForward(progress, target)) {
        return;
      }

      progress.CurrentStep = target;
      progress.CurrentStepId = target?.Id;
      // No target leaves the order at -1, which IsComplete reads as complete.
      progress.CurrentStepOrder = target?.Order ?? -1;
    }
  }
}
