/*
 * Export formats; Unknown is zero, and PerformanceMidi is separate from Midi.
 */
namespace Veldetro.Core.Songs.Composition {
  public enum CompositionFormat {
    Unknown = 0,
    MusicXml = 1,
    Midi = 2,
    Pdf = 3,
    PerformanceMidi = 4
  }
}
