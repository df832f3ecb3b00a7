namespace Audio.Instruments
{
    /// <summary>A device an instrument is played through: a MIDI input or a microphone.</summary>
    public interface IInstrumentInput
    {
        string DeviceKey { get; }
    }
}
