/*
 * Maps each instrument type to a device category with a single switch expression. Types not listed
 * fall into Unknown.
 */
namespace Veldetro.Core.Songs
{
    /// <summary>
    /// The category of devices an instrument type is played on, grouped as General MIDI groups
    /// its presets.
    /// </summary>
    public static class InstrumentTypes
    {
        /// <summary>
        /// Some types are grouped by family rather than by name. Harpsichord counts as piano;
        /// Accordion and Harmonica count as organ; Xylophone counts as percussion; Bagpipe counts
        /// as reed; Harp counts as strings. Banjo and Ukulele are plucked strings, while Guitar and
        /// Bass keep their own categories. Horn and FrenchHorn both go to brass, and Pad is the
        /// only synth.
        /// </summary>
        public static InstrumentCategory ToInstrumentCategory(InstrumentType type) => type switch
        {
            InstrumentType.Piano or InstrumentType.Harpsichord => InstrumentCategory.Piano,
            InstrumentType.Organ or InstrumentType.Accordion or InstrumentType.Harmonica => InstrumentCategory.Organ,
            InstrumentType.Guitar => InstrumentCategory.Guitar,
            InstrumentType.Bass => InstrumentCategory.Bass,
            InstrumentType.Drum or InstrumentType.Xylophone => InstrumentCategory.Percussion,
            InstrumentType.Trumpet or InstrumentType.Trombone or InstrumentType.Tuba or InstrumentType.FrenchHorn
                or InstrumentType.Horn => InstrumentCategory.Brass,
            InstrumentType.Saxophone or InstrumentType.Oboe or InstrumentType.EnglishHorn or InstrumentType.Bassoon
                or InstrumentType.Clarinet or InstrumentType.Bagpipe => InstrumentCategory.Reed,
            InstrumentType.Piccolo or InstrumentType.Flute or InstrumentType.Recorder or InstrumentType.Whistle
                or InstrumentType.Ocarina => InstrumentCategory.Woodwind,
            InstrumentType.Viola or InstrumentType.Violin or InstrumentType.Cello or InstrumentType.Fiddle
                or InstrumentType.Harp => InstrumentCategory.Strings,
            InstrumentType.Banjo or InstrumentType.Ukulele => InstrumentCategory.PluckedStrings,
            InstrumentType.Pad => InstrumentCategory.Synth,
            InstrumentType.Voice => InstrumentCategory.Vocal,
            _ => InstrumentCategory.Unknown,
        };
    }
}
