/*
 * Specific instruments numbered from Unknown at 0 in declaration order, so inserting a member
 * shifts every later value; Voice is fixed at 9999.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs {
  public enum InstrumentType {
    Unknown,
    Piano,
    Organ,
    Guitar,
    Bass,
    Drum,
    Trumpet,
    Trombone,
    Tuba,
    FrenchHorn,
    Saxophone,
    Oboe,
    EnglishHorn,
    Bassoon,
    Clarinet,
    Piccolo,
    Flute,
    Recorder,
    Whistle,
    Ocarina,
    Viola,
    Violin,
    Cello,
    Harp,
    Horn,
    Harpsichord,
    Harmonica,
    Accordion,
    Banjo,
    Bagpipe,
    Fiddle,
    Xylophone,
    Pad,
    /// <summary>
    /// Ukulele is 33, the last implicitly numbered member.
    /// </summary>
    Ukulele,
    // From the SimplifiedRed namespace
    Voice = 9999
  }
}
