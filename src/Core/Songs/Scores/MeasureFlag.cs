/*
 * Measure flags, one bit each: pickup, overflow, line and page breaks, non-controlling, and
 * fermatas.
 */
using System;

namespace Veldetro.Core.Songs.Scores {
  [Flags]
  public enum MeasureFlag {
    None = 0,
    Pickup = 0x1,
    Overflow = 0x2,
    NewLine = 0x4,
    NewPage = 0x8,
    NonControlling = 0x10,
    Fermata = 0x20,
    FermataInverted = 0x40
  }
}
