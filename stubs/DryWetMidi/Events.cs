// Stand-in for Melanchall.DryWetMidi.Core events: channel and meta events of a Standard MIDI File.
using Melanchall.DryWetMidi.Common;

namespace Melanchall.DryWetMidi.Core
{
    public enum MidiCommandCode : byte
    {
        NoteOff = 0x80,
        NoteOn = 0x90,
        KeyAfterTouch = 0xA0,
        ControlChange = 0xB0,
        PatchChange = 0xC0,
        ChannelAfterTouch = 0xD0,
        PitchWheelChange = 0xE0,
        Sysex = 0xF0,
        MetaEvent = 0xFF
    }

    public abstract class MidiEvent
    {
        public long DeltaTime { get; set; }

        public override string ToString() => $"{GetType().Name} (+{DeltaTime})";
    }

    public abstract class ChannelEvent : MidiEvent
    {
        public FourBitNumber Channel { get; init; }
    }

    public sealed class NoteOnEvent : ChannelEvent
    {
        public NoteOnEvent()
        {
        }

        public NoteOnEvent(SevenBitNumber noteNumber, SevenBitNumber velocity)
        {
            NoteNumber = noteNumber;
            Velocity = velocity;
        }

        public SevenBitNumber NoteNumber { get; set; }
        public SevenBitNumber Velocity { get; set; }
        public override string ToString() => $"Note On [{Channel}] ({NoteNumber}, {Velocity})";
    }

    public sealed class NoteOffEvent : ChannelEvent
    {
        public NoteOffEvent()
        {
        }

        public NoteOffEvent(SevenBitNumber noteNumber, SevenBitNumber velocity)
        {
            NoteNumber = noteNumber;
            Velocity = velocity;
        }

        public SevenBitNumber NoteNumber { get; set; }
        public SevenBitNumber Velocity { get; set; }
        public override string ToString() => $"Note Off [{Channel}] ({NoteNumber}, {Velocity})";
    }

    public sealed class ControlChangeEvent : ChannelEvent
    {
        public ControlChangeEvent()
        {
        }

        public ControlChangeEvent(SevenBitNumber controlNumber, SevenBitNumber controlValue)
        {
            ControlNumber = controlNumber;
            ControlValue = controlValue;
        }

        public SevenBitNumber ControlNumber { get; set; }
        public SevenBitNumber ControlValue { get; set; }
    }

    public sealed class ChannelAftertouchEvent : ChannelEvent
    {
        public SevenBitNumber AftertouchValue { get; set; }
    }

    /// <summary>Key pressure, program change and pitch bend: kept with their raw data bytes.</summary>
    public sealed class OtherChannelEvent : ChannelEvent
    {
        public byte Command { get; init; }
        public byte Data1 { get; init; }
        public byte Data2 { get; init; }
    }

    public sealed class SetTempoEvent : MidiEvent
    {
        public long MicrosecondsPerQuarterNote { get; set; } = 500000;
    }

    public sealed class TimeSignatureEvent : MidiEvent
    {
        public byte Numerator { get; set; } = 4;
        public byte Denominator { get; set; } = 4;
        public byte ClocksPerClick { get; set; } = 24;
        public byte ThirtySecondNotesPerBeat { get; set; } = 8;
    }

    public sealed class KeySignatureEvent : MidiEvent
    {
        public sbyte Key { get; set; }
        public byte Scale { get; set; }
    }

    public sealed class PortPrefixEvent : MidiEvent
    {
        public byte Port { get; set; }
    }

    public sealed class SequenceTrackNameEvent : MidiEvent
    {
        public string Text { get; set; }
    }

    /// <summary>A meta event of another type, or a system-exclusive event, with its raw bytes.</summary>
    public sealed class UnknownMetaEvent : MidiEvent
    {
        public byte StatusByte { get; init; }
        public byte[] Data { get; init; }
    }
}
