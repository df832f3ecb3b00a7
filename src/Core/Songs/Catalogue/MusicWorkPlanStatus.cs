/*
 * Plan status; Ready is zero, and the others are reasons to hold.
 */
namespace Veldetro.Core.Songs.Catalogue {
  public enum MusicWorkPlanStatus {
    Ready = 0,
    Unpublished = 1,
    AmbiguousHistory = 2,
    RightsOrHistoryPause = 3,
    RedirectLoop = 4,
  }
}
