/*
 * Kinds of recorded composition events, numbered from 1 with no zero member.
 */
namespace Veldetro.Core.Songs.Composition {
  public enum CompositionEventKind {
    NoteOn = 1,
    NoteOff = 2,
    Sustain = 3,
    Unsupported = 4
  }
}
