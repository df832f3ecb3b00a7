using Veldetro.Core.Songs;

namespace Veldetro.Core.Users.Instruments
{
    public static class GeneralMidiPresets
    {
        private static readonly InstrumentCategory[] Families =
        {
            InstrumentCategory.Piano, InstrumentCategory.Percussion, InstrumentCategory.Organ, InstrumentCategory.Guitar,
            InstrumentCategory.Bass, InstrumentCategory.Strings, InstrumentCategory.Strings, InstrumentCategory.Brass,
            InstrumentCategory.Reed, InstrumentCategory.Woodwind, InstrumentCategory.Synth, InstrumentCategory.Synth,
            InstrumentCategory.Effects, InstrumentCategory.PluckedStrings, InstrumentCategory.Percussion, InstrumentCategory.Effects
        };

        /// <summary>
        /// The category of the preset's General MIDI family: 0-7 piano, 32-39 bass, 80-95 synth
        /// leads and pads, and so on.
        /// </summary>
        public static InstrumentCategory ToInstrumentCategory(this GeneralMidiPreset preset) => Families[((byte) preset / 8) % Families.Length];
    }
}
