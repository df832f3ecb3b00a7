namespace Veldetro.Midi
{
    /// <summary>
    /// One short MIDI channel message: a status (command and channel) and two data bytes.
    /// </summary>
    public class MidiMessage : IMidiEvent
    {
        public MidiMessage(int status, int channel, int data1, int data2, long deltaTime = 0)
        {
            Command = (byte)(status & 0xF0);
            Channel = (byte)(channel & 0x0F);
            Data1 = (byte)(data1 & 0x7F);
            Data2 = (byte)(data2 & 0x7F);
            DeltaTime = deltaTime;
        }

        public byte Command { get; }
        public byte Channel { get; }
        public byte Data1 { get; }
        public byte Data2 { get; }
        public long DeltaTime { get; }

        public byte CommandAndChannel => (byte)(Command | Channel);

        /// <summary>A note-on of velocity 0 is a note-off in MIDI, so it is given as one.</summary>
        public static MidiMessage ForNoteOn(int note, int channel, int velocity) =>
            velocity <= 0 ? ForNoteOff(note, channel) : new MidiMessage(0x90, channel, note, velocity);

        public static MidiMessage ForNoteOff(int note, int channel) => new(0x80, channel, note, 0);

        public override string ToString() => $"<MIDI {CommandAndChannel:X2} {Data1} {Data2} />";
    }
}
