/*
 * Instrument categories: Unknown is -1, the main ones count from Piano at 0 to Effects at 11, and
 * Vocal stands apart at 99.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs {
  public enum InstrumentCategory {
    Unknown = -1,
    Piano,
    Synth,
    Percussion,
    Reed,
    Guitar,
    Strings,
    PluckedStrings,
    Bass,
    Brass,
    Woodwind,
    Organ,
    Effects,
    Vocal = 99
  }
}
