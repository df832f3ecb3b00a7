namespace Veldetro.Core.Sounds.Patterns
{
    /// <summary>
    /// General MIDI percussion keys (channel 10): the value is the MIDI note number.
    /// </summary>
    public enum GmDrum
    {
        Kick = 36,
        SideStick = 37,
        Snare = 38,
        ClosedHat = 42,
        Ride = 51
    }
}
