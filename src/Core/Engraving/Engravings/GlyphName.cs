/*
 * Glyph identifiers in numbered blocks: notes from 1, rests from 17, accidentals from 32, dots,
 * flags, articulations and ornaments from 80, Coda and Segno at 128, dynamics letters from 144,
 * clefs from 256, digits from 512 and pedal marks at 768.
 */
namespace Veldetro.Core.Engraving.Engravings;
/// <summary>
/// Currently only supports Bravura (in the form of TuneFont), so
/// enumeration is shared across all engravers.
/// </summary>
public enum GlyphName {
    None            = 0,
    NoteMaxima      = 1,
    NoteLong        = 2,
    NoteBreve       = 3,
    NoteWhole       = 4,
    NoteHalf        = 5,
    NoteQuarter     = 6,
    /// <summary>
    /// Each rest is its note value plus 16 for the shared durations, for example NoteQuarter 6 and
    /// RestQuarter 22.
    /// </summary>
    RestMaxima      = 17,
    RestLong        = 18,
    RestBreve       = 19,
    RestWhole       = 20,
    RestHalf        = 21,
    RestQuarter     = 22,
    Rest8           = 23,
    Rest16          = 24,
    Rest32          = 25,
    Rest64          = 26,
    Rest128         = 27,
    Rest256         = 28,
    AccidentalNatural=32,
    AccidentalFlat  = 33,
    AccidentalSharp = 34,
    AccidentalDemiFlat=35,
    AccidentalDemiSharp=36,
    AccidentalDoubleSharp = 37,
    NoteDot         = 80,
    FlagDown        = 81,
    FlagUp          = 82,
    Acciacatura     = 84,
    Appoggiatura    = 85,
    Fermata         = 86,
    Accent          = 87,
    Grupetto        = 88,
    Staccatissimo   = 89,
    Tenuto          = 90,
    Breath          = 91,
    Caesura         = 92,
    Arpeggio        = 93,
    StrongAccentUp  = 94,
    Trill           = 95,
    Tr              = 96,
    MordentUpper    = 97,
    MordentLower    = 98,
    Tremolo         = 99,
    Coda            = 128,
    Segno           = 129,
    DynamicsS       = 144,
    DynamicsF       = 145,
    DynamicsP       = 146,
    DynamicsZ       = 147,
    DynamicsM       = 148,
    Marcato         = 159,
    ClefAlto        = 256,
    ClefBass        = 257,
    ClefNatural     = 258,
    ClefTab         = 259,
    ClefTenor       = 260,
    ClefTreble      = 261,
    
    /// <summary>
    /// Each digit glyph is 512 plus the digit, so 7 maps to 519.
    /// </summary>
    Number0         = 512,
    Number1         = 513,
    Number2         = 514,
    Number3         = 515,
    Number4         = 516,
    Number5         = 517,
    Number6         = 518,
    Number7         = 519,
    Number8         = 520,
    Number9         = 521,
    Pedal           = 768,
    PedalUp         = 769,
    /// <summary>
    /// NumGlyphs is one past PedalUp at 769, the highest glyph value; many values below it are
    /// unassigned.
    /// </summary>
    NumGlyphs       = 770,
}
