using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Audio.Instruments;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Recording;
using Veldetro.Midi;
using Veldetro.Midi.Recording;

namespace Audio.Midi.Input
{
    /// <summary>
    /// MIDI inputs: events are stamped as they arrive, queued, and raised on the main thread to the
    /// device and to the instrument it plays, echoed to an external MIDI output that forwards input.
    /// </summary>
    public class MidiInputManager : MidiIO<UnityMidiInputDevice>
    {
        private readonly ConcurrentQueue<(UnityMidiInputDevice Device, IMidiEvent Event, long Ticks)> _queue = new();
        private readonly ConcurrentDictionary<string, InstrumentDevice> _instruments = new();

        public MidiInputManager(MidiManager mgr) : base(mgr)
        {
        }

        public bool IsAvailable => AvailableDevices.Any();

        /// <summary>
        /// This build has no platform MIDI port layer, so the only input is the test install's smoke
        /// keyboard when the launch arms it.
        /// </summary>
        public UniTask Startup()
        {
            if (SmokeMidiInputDevice.Armed)
            {
                var keyboard = AddDevice(0, UnityMidiDevice.GetDeviceKey(SmokeMidiInputDevice.KeyboardName, 0),
                    i => new SmokeMidiInputDevice(this, i));
                keyboard.DeviceState = DeviceState.Selected;
            }
            ZContexts.Information(Log, "[MIDI] inputs {count}", AvailableDevices.Count);
            return UniTask.CompletedTask;
        }

        public void AssociateDevice(IRecordingInputDevice input, InstrumentDevice device)
        {
            if (input?.DeviceKey == null || device == null) return;
            _instruments[input.DeviceKey] = device;
        }

        public InstrumentDevice FindInstrument(UnityMidiInputDevice input) => _instruments.GetValueOrDefault(input.DeviceKey);

        internal void Enqueue(UnityMidiInputDevice device, IMidiEvent midiEvent) =>
            _queue.Enqueue((device, midiEvent, Stopwatch.GetTimestamp()));

        /// <summary>Gives the number of events waiting for the main thread.</summary>
        public int BackgroundUpdate(double elapsedMs) => _queue.Count;

        public UniTask Update()
        {
            while (_queue.TryDequeue(out var item))
            {
                item.Device.RaiseForeground(item.Event);
                FindInstrument(item.Device)?.HandleMidiEvent(item.Event);
                var output = Midi.ExternalOutput;
                if (output is { ForwardsInput: true } && (item.Event.IsNoteOn || item.Event.IsNoteOff))
                    output.Send(new MidiMessage(item.Event.Command, item.Event.Channel, item.Event.Data1, item.Event.Data2));
            }
            return UniTask.CompletedTask;
        }

        public override void Dispose()
        {
            _queue.Clear();
            _instruments.Clear();
            base.Dispose();
        }
    }
}
