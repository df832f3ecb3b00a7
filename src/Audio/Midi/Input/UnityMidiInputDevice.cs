/*
 * Wraps one MIDI input port. Receive, on any thread, raises the background event and queues the
 * event with the input manager, whose main-thread update calls RaiseForeground. The device also
 * describes itself for registration with the server, with flags taken from its state.
 */
using System;
using Audio.Instruments;
using IZ.Core.Contexts;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;
using Veldetro.Midi;
using Veldetro.Midi.Recording;

namespace Audio.Midi.Input
{
    /// <summary>
    /// A MIDI input port. Events arrive on the port's thread (background) and are handed to the
    /// main thread by the input manager (foreground).
    /// </summary>
    public class UnityMidiInputDevice : UnityMidiDevice, IRecordingInputDevice, IInstrumentInput
    {
        protected readonly MidiInputManager Manager;

        public event EventHandler<IMidiEvent> MidiEventForeground;
        public event EventHandler<IMidiEvent> MidiEventBackground;

        public string DisplayName => DeviceName;
        public InstrumentCategory InstrumentCategory => InstrumentCategory.Piano;
        /// <summary>
        /// Null until the instrument manager has associated a device with this input.
        /// </summary>
        public UserInstrument UserInstrument => Manager.FindInstrument(this)?.Instrument;
        public string UserInstrumentId => UserInstrument?.Id;

        public UnityMidiInputDevice(MidiInputManager manager, string name, int deviceId, int disambiguator)
            : base(manager.Context, name, deviceId, disambiguator)
        {
            Manager = manager;
        }

        /// <summary>Takes one event from the port, on any thread.</summary>
        public void Receive(IMidiEvent midiEvent)
        {
            // Background handlers run on the caller's thread, before the event is queued.
            MidiEventBackground?.Invoke(this, midiEvent);
            Manager.Enqueue(this, midiEvent);
        }

        internal void RaiseForeground(IMidiEvent midiEvent) => MidiEventForeground?.Invoke(this, midiEvent);

        public InstrumentRegistration ToInstrumentRegistration()
        {
            var flags = UserInstrumentFlags.None;
            // Selected adds IsSelected; any state at or above Available adds IsConnected.
            if (DeviceState == DeviceState.Selected) flags |= UserInstrumentFlags.IsSelected;
            if (DeviceState >= DeviceState.Available) flags |= UserInstrumentFlags.IsConnected;
            // The flags go in both as a number and as the enum value; the category is always MIDI,
            // and the instrument category always piano.
            return new InstrumentRegistration
            {
                Context = Context,
                Name = DeviceName,
                Disambiguator = Disambiguator,
                DeviceCategory = DeviceCategory.Midi,
                InstrumentCategory = InstrumentCategory,
                FlagVal = (uint)flags,
                Flags = flags
            };
        }
    }
}
