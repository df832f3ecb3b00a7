/*
 * Ties one of the user's instruments to the input it is played through and, for a MIDI input, to a
 * synthesizer. Input events reach HandleMidiEvent on the main thread, which sounds the synth,
 * keeps the set of held notes and passes each event on to listeners; HasPressedKey and
 * GetPressedNotes read that set under the same lock. LoadPrefs and ChangeSynth both go through
 * LoadSynth, which swaps in a new synth and disposes the old one. Display and identity values fall
 * back from the instrument to the device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Audio.Midi.Input;
using Audio.Synths;
using Audio.Wave;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib;
using Veldetro.Client;
using Veldetro.Core.Recording;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Synths;
using Veldetro.Core.Users.Instruments;
using Veldetro.Midi;
using UnityEngine.Events;

namespace Audio.Instruments
{
    /// <summary>
    /// One of the user's instruments, played through a MIDI input (its notes sound on the
    /// instrument's synthesizer and are raised to listeners) or a microphone.
    /// </summary>
    public class InstrumentDevice : TransientObject, IItemizable
    {
        /// <summary>Runs from the last note-on taken from an input, so an output can report the latency.</summary>
        public static Stopwatch MidiTimer { get; } = new();

        private readonly InstrumentManager _manager;
        /// <summary>
        /// Semitone numbers of the notes held now; every read and write locks on the set itself.
        /// </summary>
        private readonly HashSet<int> _pressed = new();
        /// <summary>
        /// The synth definition behind Synth, compared by reference so LoadPrefs can skip a reload.
        /// </summary>
        private InstrumentSynthesizer _loadedSynth;

        public UserInstrument Instrument { get; set; }
        public UnityMidiInputDevice MidiInputDevice { get; }
        public IMicrophoneDevice Microphone { get; }
        /// <summary>
        /// A MIDI input wins over a microphone; the cast gives both sides of ?? the same type.
        /// </summary>
        public IInstrumentInput Device => (IInstrumentInput)MidiInputDevice ?? Microphone;
        public Synthesizer Synth { get; private set; }
        public bool IsLoadingSynth { get; private set; }
        public UnityEvent<InstrumentDevice, IMidiEvent> OnMidiEventReceived { get; } = new();

        public string DeviceKey => Device?.DeviceKey ?? Instrument?.DeviceKey;
        public string ItemId => Instrument?.ItemId ?? DeviceKey;
        /// <summary>
        /// A microphone counts as Available whenever present; with neither input the device is
        /// Missing.
        /// </summary>
        public DeviceState DeviceState => MidiInputDevice?.DeviceState ?? (Microphone != null ? DeviceState.Available : DeviceState.Missing);
        public string DisplayName => Instrument?.DisplayName ?? MidiInputDevice?.DeviceName ?? Microphone?.Name;
        public float Gain => Instrument?.Gain ?? 1f;
        /// <summary>
        /// Relies on the enum order: every state from Available upward counts as connected.
        /// </summary>
        public bool IsConnected => DeviceState >= DeviceState.Available;
        public bool UsesSynth => MidiInputDevice != null;
        public bool HasPressedKey
        {
            get
            {
                lock (_pressed) return _pressed.Count > 0;
            }
        }

        public InstrumentDevice(InstrumentManager manager, UserInstrument instrument, UnityMidiInputDevice midiInputDevice, IMicrophoneDevice microphone = null) : base(manager.Context)
        {
            _manager = manager;
            Instrument = instrument;
            MidiInputDevice = midiInputDevice;
            Microphone = microphone;
        }

        public IEnumerable<NotePitch> GetPressedNotes()
        {
            // Copies into a list inside the lock, so the caller gets a snapshot that later events
            // do not change.
            lock (_pressed) return _pressed.Select(n => NotePitch.FromSemitoneNumber(Context, (short)n)).ToList();
        }

        /// <summary>Loads the instrument's synth (its own, or its category's default) when it is not loaded yet.</summary>
        public void LoadPrefs()
        {
            if (!UsesSynth || IsLoadingSynth) return;
            // Without an own synth the category default is used; with no instrument at all that is
            // the Piano default.
            var synth = Instrument?.Synthesizer ?? TuneUnity.Singleton.Me.SynthDefCache.DefaultForInstrumentCategory(Instrument?.InstrumentCategory ?? Veldetro.Core.Songs.InstrumentCategory.Piano);
            // && binds before ||, so this skips when there is no synth, or when this same object
            // is loaded and its synth exists; after a failed load Synth is null, so a retry goes
            // ahead.
            if (synth == null || ReferenceEquals(synth, _loadedSynth) && Synth != null) return;
            // Not awaited; LoadSynth logs its own failures.
            LoadSynth(synth).Forget();
        }

        /// <summary>Plays the instrument through another synth and saves the choice.</summary>
        public async UniTask ChangeSynth(InstrumentSynthesizer synth)
        {
            // LoadSynth catches its own failures, so the choice below is recorded and saved even
            // when no synth loaded.
            await LoadSynth(synth);
            if (Instrument == null) return;
            Instrument.Synthesizer = synth;
            try
            {
                // A failed save is only logged; the local choice stays.
                await new AccountInstrumentClient(TuneUnity.Singleton).Synth(Instrument.Id, synth.Id);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[INSTRUMENT] saving the synth of {instrument} failed", DisplayName);
            }
        }

        private async UniTask LoadSynth(InstrumentSynthesizer synth)
        {
            IsLoadingSynth = true;
            try
            {
                // Until this finishes, the old synth keeps sounding incoming notes. The new one is
                // keyed by the instrument id, else by the device key.
                var loaded = await Synthesizer.CreateSynth(TuneUnity.Singleton, Instrument?.Id ?? DeviceKey, synth, Gain);
                var old = Synth;
                Synth = loaded;
                _loadedSynth = synth;
                // The old synth is disposed only after the swap, so Synth never points at a
                // disposed synth.
                old?.Dispose();
            }
            catch (Exception e)
            {
                ZContexts.Error(Log, e, "[INSTRUMENT] {instrument} could not load synth {synth}", DisplayName, synth?.Id);
                // On failure the synth that was playing is dropped as well, leaving the device
                // silent until a later load succeeds.
                Synth?.Dispose();
                Synth = null;
            }
            finally
            {
                IsLoadingSynth = false;
            }
        }

        internal void ApplyGain()
        {
            if (Synth != null) Synth.Gain = Gain;
        }

        /// <summary>
        /// Called on the main thread for each event of the instrument's input. With an external MIDI
        /// output the instrument sounds itself, so its synth stays quiet.
        /// </summary>
        public void HandleMidiEvent(IMidiEvent midiEvent)
        {
            var synth = TuneUnity.Singleton.AudioVideo.Midi.ExternalOutput == null ? Synth : null;
            // A note-on with velocity 0 falls to the next branch and releases the note.
            if (midiEvent.IsNoteOn && midiEvent.Velocity > 0)
            {
                MidiTimer.Restart();
                lock (_pressed) _pressed.Add(midiEvent.NoteNumber);
                synth?.PressNote(midiEvent.NoteNumber, midiEvent.Channel, midiEvent.Velocity);
            }
            else if (midiEvent.IsNoteOff || midiEvent.IsNoteOn)
            {
                lock (_pressed) _pressed.Remove(midiEvent.NoteNumber);
                synth?.ReleaseNote(midiEvent.NoteNumber, midiEvent.Channel);
            }
            else if (midiEvent.Command == 0xE0)
            {
                // Pitch bend joins two 7-bit data bytes into one 14-bit value: Data1 0 and Data2
                // 64 give 8192.
                synth?.BendNote(midiEvent.Data1 | (midiEvent.Data2 << 7), midiEvent.Channel);
            }
            // Listeners get every event, including ones the synth ignores.
            OnMidiEventReceived.Invoke(this, midiEvent);
        }

        public override void Dispose()
        {
            Synth?.Dispose();
            Synth = null;
            base.Dispose();
        }

        public override string ToString() => $"<Instrument {DisplayName} ({DeviceState}) />";
    }
}
