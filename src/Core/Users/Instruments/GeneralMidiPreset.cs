namespace Veldetro.Core.Users.Instruments
{
    /// <summary>
    /// A General MIDI program number, 0 to 127, in families of eight.
    /// </summary>
    public enum GeneralMidiPreset : byte
    {
        AcousticGrandPiano = 0
    }
}
