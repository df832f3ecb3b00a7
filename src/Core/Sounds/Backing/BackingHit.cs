namespace Veldetro.Core.Sounds.Backing
{
    /// <summary>
    /// One note for the band to play: its voice, the tick (128 a beat, within the cycle) it
    /// starts on, its MIDI note (semitone) and velocity, and how long it lasts in seconds.
    /// </summary>
    public class BackingHit
    {
        public BackingVoice Voice { get; }
        public BackingRole Role => Voice.Role;
        public long Tick { get; }
        public byte Semitone { get; }
        public byte Velocity { get; }
        public double Duration { get; }

        public BackingHit(BackingVoice voice, long tick, byte semitone, byte velocity, double duration)
        {
            Voice = voice;
            Tick = tick;
            Semitone = semitone;
            Velocity = velocity;
            Duration = duration;
        }

        public override string ToString() => $"<Hit {Role} {Semitone}@{Tick} v{Velocity} {Duration:0.###}s />";
    }
}
