/*
 * Kinds of catalogued work; Song is the zero default.
 */
namespace Veldetro.Core.Songs.Catalogue {
  public enum MusicWorkKind {
    Song = 0,
    Theory = 1,
    Movement = 2,
    Exercise = 3,
  }
}
