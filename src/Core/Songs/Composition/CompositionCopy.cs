/*
 * Holds the user-facing summary of recording a composition, as one string constant joined from
 * literals.
 */
namespace Veldetro.Core.Songs.Composition {
  public static class CompositionCopy {
    public const string Summary =
      "Record with the on-screen piano or a MIDI keyboard. The notation uses the time signature "
      + "and tempo you choose. It does not detect the key or the rhythm. A free account can keep "
      + "the piece private and download MusicXML, PDF, or MIDI.";
  }
}
