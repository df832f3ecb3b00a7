/*
 * Decision for a catalogue change: apply, no-op, conflict or superseded.
 */
namespace Veldetro.Core.Songs.Catalogue {
  public enum MusicCatalogueDecision {
    Apply = 0,
    NoOp = 1,
    Conflict = 2,
    Superseded = 3,
  }
}
