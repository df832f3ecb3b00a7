/*
 * Checks how a MidiMessage turns into a DryWetMidi file event and how SongMidiOptions turns beats
 * into ticks. A note-on becomes a NoteOnEvent, and a note-on with velocity zero reports IsNoteOff
 * and becomes a NoteOffEvent. A command of another kind yields null, and a warning is logged
 * through the context's logger. Beats must come out as whole ticks.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Melanchall.DryWetMidi.Core;
using Serilog.Core;
using Serilog.Events;
using Veldetro.Midi;
using Veldetro.Midi.Songs.SongMidi;
using Xunit;

namespace Program.Tests.Audio
{
    public class MidiEventTests
    {
        /// <summary>
        /// Gathers every event the logger emits so a test can search them. The lock keeps emits
        /// from several threads from adding to the list at once.
        /// </summary>
        private class Collect : ILogEventSink
        {
            public readonly List<LogEvent> Events = new();

            public void Emit(LogEvent logEvent)
            {
                lock (Events) Events.Add(logEvent);
            }
        }

        [Fact]
        public void NoteMessagesConvertToFileEvents()
        {
            IMidiEvent on = MidiMessage.ForNoteOn(60, 0, 100);
            IMidiEvent silent = MidiMessage.ForNoteOn(62, 0, 0);

            var noteOn = Assert.IsType<NoteOnEvent>(on.ToMidiEvent(new ZContext(null, null)));
            Assert.Equal(60, (byte)noteOn.NoteNumber);
            Assert.Equal(100, (byte)noteOn.Velocity);
            Assert.True(silent.IsNoteOff);
            Assert.Equal(62, (byte)Assert.IsType<NoteOffEvent>(silent.ToMidiEvent(new ZContext(null, null))).NoteNumber);
        }

        [Fact]
        public void OtherCommandsDoNotConvertAndAreLogged()
        {
            var sink = new Collect();
            var log = SerilogZLogBuilder.GetDefault().WriteTo(c => c.Sink(sink)).Build();
            IMidiEvent pedal = new MidiMessage(0xB0, 0, 64, 127);

            // The logger is passed as the context's second argument, so the refusal's warning
            // reaches the collecting sink.
            Assert.Null(pedal.ToMidiEvent(new ZContext(null, log)));
            Assert.Contains(sink.Events, e => e.Level == LogEventLevel.Warning && e.RenderMessage().Contains("cannot convert"));
        }

        [Fact]
        public void SongBeatsBecomeWholeTicksOrAreRefused()
        {
            // With two divisions a beat is half of 480 ticks, so 3 beats give 3 × 240 = 720. 100
            // ticks split in 3 is no whole number and is refused, and so is leaving Divisions
            // unset.
            var options = new SongMidiOptions { Divisions = 2, TicksPerQuarterNote = 480 };

            Assert.Equal(720, options.ToTicks(3));
            Assert.Throws<System.InvalidOperationException>(() => new SongMidiOptions { Divisions = 3, TicksPerQuarterNote = 100 }.ToTicks(1));
            Assert.Throws<System.InvalidOperationException>(() => new SongMidiOptions { TicksPerQuarterNote = 480 }.ToTicks(1));
        }
    }
}
