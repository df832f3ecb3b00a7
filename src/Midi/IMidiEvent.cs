/*
 * Describes a raw MIDI message by its command byte, channel and two data bytes, and derives note
 * flags, note number and velocity from them; ToMidiEvent turns note messages into DryWetMidi
 * events.
 */
using IZ.Core.Contexts;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;

namespace Veldetro.Midi
{
    public interface IMidiEvent
    {
        public bool IsNoteOn { get => Command == (byte)MidiCommandCode.NoteOn; }
        public bool IsNoteOff { get => Command == (byte)MidiCommandCode.NoteOff; }
        public byte NoteNumber { get => Data1;  }
        public byte Velocity { get => Data2; }
        
        byte Command { get; }
        long DeltaTime { get; }

        byte Channel { get; }
        byte Data1 { get; }
        byte Data2 { get; }

        /// <summary>
        /// Only note-on and note-off are converted; any other command is logged as a warning and
        /// yields null, so callers must check the result.
        /// </summary>
        public MidiEvent ToMidiEvent(IZContext context)
        {
            if(this.IsNoteOn)
                return new NoteOnEvent((SevenBitNumber)NoteNumber, (SevenBitNumber)Velocity);
            if(this.IsNoteOff)
                return new NoteOffEvent((SevenBitNumber)NoteNumber, (SevenBitNumber)Velocity);
            context.Log.Warning("[MIDI] cannot convert {evt} ({name}) to MidiEvent", Command, (MidiCommandCode)Command);
            return null;
        }
    }
}
