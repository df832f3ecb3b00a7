/*
 * Watches every connected MIDI instrument and records which device sends a note-on. The
 * constructor subscribes to the devices already connected and to later connect and disconnect
 * events, and keeps one subscription per instrument id in a dictionary. Start clears the selection
 * and lets each note-on overwrite SelectedDevice. SelectDevice does the same but stops listening
 * at the first note-on, so the first player is kept. Dispose removes only the listeners on the
 * instrument manager.
 */
using Lib;
using Audio.Instruments;
using IZ.Core.Data;
using System.Collections.Generic;
using Veldetro.Midi;
using UnityEngine.Events;

namespace Audio.Midi
{
    public class ListenForAnyInstrument : TransientObject
    {
        private readonly TuneUnity _tune;
        private bool _running;
        private bool _selecting;
        public InstrumentDevice SelectedDevice { get; private set; }

        /// <summary>
        /// True only when a device is selected and its HasPressedKey is false; with no selection it
        /// is false.
        /// </summary>
        public bool HasFinishedPressing =>
            SelectedDevice is { HasPressedKey: false };

        private readonly
            Dictionary<string, InstrumentDevice>
            _devices = new();

        public ListenForAnyInstrument(TuneUnity tu) : base(tu)
        {
            _tune = tu;
            foreach (var device in
                     tu.AudioVideo.Instruments.ConnectedMidiDevices)
                OnInstrumentReady(device);
            tu.AudioVideo.Instruments.OnDeviceReady.AddListener(OnInstrumentReady);
            tu.AudioVideo.Instruments.OnDeviceDisconnected
              .AddListener(OnInstrumentDisconnected);
        }

        private void OnInstrumentReady(InstrumentDevice device)
        {
            // Keyed by instrument id, so a device that appears both in the connected list and
            // through OnDeviceReady is subscribed only once.
            if (_devices.ContainsKey(device.Instrument.Id)) return;
            device.OnMidiEventReceived.AddListener(OnMidiEventReceived);
            _devices[device.Instrument.Id] = device;
        }

        private void OnInstrumentDisconnected(InstrumentDevice device)
        {
            // An unknown device is ignored, so a disconnect that arrives twice removes nothing the
            // second time.
            if (!_devices.ContainsKey(device.Instrument.Id)) return;
            device.OnMidiEventReceived.RemoveListener(OnMidiEventReceived);
            _devices.Remove(device.Instrument.Id);
        }

        private void OnMidiEventReceived(InstrumentDevice device, IMidiEvent midiEvent)
        {
            // Events that arrive before Start or SelectDevice, or after Stop, are dropped;
            // note-offs never change the selection.
            if (!_running) return;
            if (midiEvent.IsNoteOn)
            {
                SelectedDevice = device;
                // In selection mode the first note-on ends listening, so a later press cannot
                // replace that choice.
                if (_selecting) _running = false;
            }
        }

        /// <summary>
        /// Stop listening, keeping any device already selected.
        /// </summary>
        public void Stop()
        {
            _running = false;
            _selecting = false;
        }

        /// <summary>
        /// Start listening afresh, forgetting any device already selected.
        /// </summary>
        private void StartRunning()
        {
            SelectedDevice = null;
            _running = true;
        }

        /// <summary>
        /// Start listening without selecting anyone.
        /// </summary>
        public void Start()
        {
            // Stop clears _selecting first, so a plain Start always leaves selection mode.
            Stop();
            StartRunning();
        }

        /// <summary>
        /// Start listening in selection mode: stop at the first device which
        /// presses a note.
        /// </summary>
        public void SelectDevice()
        {
            Stop();
            // Set after Stop and before StartRunning, because Stop would clear it again.
            _selecting = true;
            StartRunning();
        }

        public override void Dispose()
        {
            _tune.AudioVideo.Instruments.OnDeviceReady
                 .RemoveListener(OnInstrumentReady);
            _tune.AudioVideo.Instruments.OnDeviceDisconnected
                 .RemoveListener(OnInstrumentDisconnected);
            base.Dispose();
        }
    }
}
