/*
 * Technique flags, one bit each from bit 1 to bit 10; neither zero nor bit 0 has a name, so an
 * empty set is just 0.
 */
using System;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Techniques {
  [ApiDocs("General bucket of flags that describe some musical skill")]
  [Flags]
  public enum MusicTechnique {
    Tremolo = 1 << 1,
    Trill = 1 << 2,
    Arpeggio = 1 << 3,
    Pedal = 1 << 4,
    Legato = 1 << 5,
    Staccato = 1 << 6,
    Glissando = 1 << 7,
    VolumeLoud = 1 << 8,
    VolumeQuiet = 1 << 9,
    Syncopation = 1 << 10,
  }

}
