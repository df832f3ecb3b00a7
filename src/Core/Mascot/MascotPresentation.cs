/*
 * How the mascot is drawn: as an avatar or full body.
 */
namespace Veldetro.Core.Mascot {
  public enum MascotPresentation {
    Avatar,
    FullBody,
  }
}
