/*
 * Results of saving a composition, numbered 1 to 6 with no zero member.
 */
namespace Veldetro.Core.Songs.Composition {
  public enum CompositionSaveKind {
    Saved = 1,
    Replay = 2,
    Conflict = 3,
    Reject = 4,
    Quota = 5,
    SignupRequired = 6
  }
}
