/*
 * Mark flags on a ulong: fermata variants and arpeggio styles, one bit each.
 */
using System;

namespace Veldetro.Core.Songs.Scores {
  [Flags]
  public enum MarkFlag : ulong {
    None = 0,
    Fermata = 0x1,
    FermataInverted = 0x2,
    Arpeggiate = 0x4,
    NonArpeggiate = 0x8,
    ArpeggiateUp = 0x10,
    ArpeggiateDown = 0x20
  }
}
