namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// Why a graded lesson round does not complete its step for the call-to-action flow; null when
  /// it does.
  /// </summary>
  public static class CtaAttemptOutcomes {
    public static string LessonRefusal(int starsBefore, bool isLevelUp, bool passed, int stars) {
      if (!passed) return "below_passing";
      if (!isLevelUp) return "no_level_up";
      if (stars <= starsBefore) return "no_star_gain";
      return null;
    }
  }
}
