using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Chords {
  /// <summary>
  /// None is zero; the values from Predominant on are added to the standard chord qualities.
  /// </summary>
  public enum ChordQuality {
    None,
    Major,
    Minor,
    Augmented,
    Diminished,
    Suspended,
    Indeterminate,
    // Added to standard quality types from chordParser2.0.js
    Predominant,
    MajorThirdFlatFive,
    Just,
    Bitonal,
    Atonal,
  }
}
