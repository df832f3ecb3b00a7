namespace Veldetro.Core.Sounds.Backing
{
    /// <summary>
    /// One note for the band to play: its voice, the tick (128 a beat, within the cycle) it
    /// starts on, its MIDI pitch and velocity, and how long it lasts in seconds.
    /// </summary>
    public class BackingHit
    {
        public BackingVoice Voice { get; }
        public BackingRole Role => Voice.Role;
        public long Tick { get; }
        public byte Pitch { get; }
        public byte Velocity { get; }
        public double Seconds { get; }

        public BackingHit(BackingVoice voice, long tick, byte pitch, byte velocity, double seconds)
        {
            Voice = voice;
            Tick = tick;
            Pitch = pitch;
            Velocity = velocity;
            Seconds = seconds;
        }

        public override string ToString() => $"<Hit {Role} {Pitch}@{Tick} v{Velocity} {Seconds:0.###}s />";
    }
}
