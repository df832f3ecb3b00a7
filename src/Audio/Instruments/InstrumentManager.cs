/*
 * Keeps one InstrumentDevice per input whose key matches one of the signed-in user's instruments.
 * Refresh registers new inputs with the server, creates devices for matches, hands MIDI devices to
 * the input manager so their events reach them and loads their synths. It then drops and disposes
 * devices that are gone or disconnected. Ready runs the first refresh, and Update refreshes only
 * after it. Listeners hear of each device readied, dropped or changed in volume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audio.Midi.Input;
using Audio.Wave;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Veldetro.Client;
using Veldetro.Core.Users.Instruments;
using UnityEngine.Events;

namespace Audio.Instruments
{
    /// <summary>
    /// Turns the MIDI inputs and microphones into the user's instruments: registers them with the
    /// server for this install, then plays each MIDI input through its instrument's synth.
    /// </summary>
    public class InstrumentManager : LogicBase
    {
        private readonly AudioVideoManager _audioVideo;
        /// <summary>
        /// Device key to device; a key appears at most once.
        /// </summary>
        private readonly Dictionary<string, InstrumentDevice> _devices = new();
        /// <summary>
        /// Device keys already registered; a forced refresh or Reset clears it so every input is
        /// sent again.
        /// </summary>
        private readonly HashSet<string> _registered = new();
        /// <summary>
        /// Set only after the first refresh completes, so Update does nothing before Ready.
        /// </summary>
        private bool _ready;
        /// <summary>
        /// Guards against overlapping refreshes: a call made during one returns at once, even when
        /// forced, and clears nothing.
        /// </summary>
        private bool _refreshing;

        public UnityEvent<InstrumentDevice> OnDeviceReady { get; } = new();
        public UnityEvent<InstrumentDevice> OnDeviceDisconnected { get; } = new();
        public UnityEvent<InstrumentDevice> OnDeviceVolumeChanged { get; } = new();

        public InstrumentDevice CurrentInstrument { get; set; }

        public List<InstrumentDevice> AllDevices => _devices.Values.ToList();
        public List<InstrumentDevice> ConnectedDevices => _devices.Values.Where(d => d.IsConnected).ToList();
        public List<InstrumentDevice> ConnectedMidiDevices => _devices.Values.Where(d => d.IsConnected && d.MidiInputDevice != null).ToList();

        public InstrumentManager(AudioVideoManager audioVideo) : base(audioVideo.Context)
        {
            _audioVideo = audioVideo;
        }

        public async UniTask Ready()
        {
            await Refresh();
            _ready = true;
        }

        public async UniTask Update(bool refresh)
        {
            if (_ready && refresh) await Refresh();
        }

        /// <summary>Finds the instruments again; forced, every input is registered again too.</summary>
        public async UniTask Refresh(bool force = false)
        {
            if (_refreshing) return;
            _refreshing = true;
            if (force) _registered.Clear();
            try
            {
                var inputs = _audioVideo.Midi.Input.AvailableDevices;
                var microphones = _audioVideo.Microphones?.AllDevices ?? new List<IMicrophoneDevice>();
                // If registering throws, the catch below logs it and the rest of this pass is
                // skipped.
                await Register(inputs, microphones);
                var sources = inputs.Select(i => (Key: i.DeviceKey, Midi: i, Microphone: (IMicrophoneDevice)null))
                    .Concat(microphones.Select(m => (Key: m.DeviceKey, Midi: (UnityMidiInputDevice)null, Microphone: m)))
                    .ToList();
                foreach (var source in sources)
                {
                    // An input without a matching instrument is not tracked; a later refresh picks
                    // it up once the user's list has it.
                    var instrument = _audioVideo.User?.Instruments.FirstOrDefault(i => i.DeviceKey == source.Key);
                    if (instrument == null) continue;
                    if (_devices.TryGetValue(source.Key, out var known))
                    {
                        // For a known device only the instrument object is replaced with the
                        // current one.
                        known.Instrument = instrument;
                        continue;
                    }
                    var device = new InstrumentDevice(this, instrument, source.Midi, source.Microphone);
                    _devices[source.Key] = device;
                    if (source.Midi != null)
                    {
                        // Routes the input's events to this device; microphones skip this and load
                        // no synth.
                        _audioVideo.Midi.Input.AssociateDevice(source.Midi, device);
                        device.LoadPrefs();
                        // The first MIDI device found becomes current when none is set.
                        CurrentInstrument ??= device;
                    }
                    ZContexts.Information(Log, "[INSTRUMENT] ready {device}", device);
                    OnDeviceReady.Invoke(device);
                }
                var keys = sources.Select(s => s.Key).ToHashSet();
                // ToList copies first, because removing from the dictionary while enumerating it
                // would throw. A device is dropped when its key vanished or it is no longer
                // connected.
                foreach (var gone in _devices.Values.Where(d => !d.IsConnected || !keys.Contains(d.DeviceKey)).ToList())
                {
                    _devices.Remove(gone.DeviceKey);
                    if (CurrentInstrument == gone) CurrentInstrument = null;
                    ZContexts.Information(Log, "[INSTRUMENT] disconnected {device}", gone);
                    OnDeviceDisconnected.Invoke(gone);
                    // Disposed after listeners ran, so they still see a live device.
                    gone.Dispose();
                }
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[INSTRUMENT] refresh failed");
            }
            finally
            {
                _refreshing = false;
            }
        }

        /// <summary>Registers the inputs and microphones not registered yet for this install; needs a signed-in user.</summary>
        private async UniTask Register(List<UnityMidiInputDevice> inputs, List<IMicrophoneDevice> microphones)
        {
            if (_audioVideo.User == null) return;
            // Only inputs whose key is not yet in the registered set are sent.
            var registrations = inputs.Select(i => i.ToInstrumentRegistration())
                .Concat(microphones.Select(m => m.ToInstrumentRegistration()))
                .Where(r => !_registered.Contains(InstrumentRegistration.GetDeviceKey(r.Name, r.Disambiguator)))
                .ToList();
            if (registrations.Count == 0) return;
            await new AccountInstrumentClient(TuneUnity.Singleton).Register(registrations);
            // Keys are marked only after the call succeeds, so a failed call is retried on the
            // next refresh.
            foreach (var r in registrations) _registered.Add(InstrumentRegistration.GetDeviceKey(r.Name, r.Disambiguator));
        }

        public async UniTask UpdateVolume(UserInstrument instrument, float volume)
        {
            // Math.Round rounds halves to even, then the value is clamped: 42.5 gives 42, 57.6
            // gives 58, 150 gives 100, -3 gives 0.
            instrument.Volume = (short)Math.Clamp(Math.Round(volume), 0, 100);
            var device = _devices.Values.FirstOrDefault(d => d.Instrument?.Id == instrument.Id);
            // The synth's gain and the listeners change before the server answers; a failed save
            // is only logged.
            device?.ApplyGain();
            if (device != null) OnDeviceVolumeChanged.Invoke(device);
            try
            {
                await new AccountInstrumentClient(TuneUnity.Singleton).Volume(instrument.Id, instrument.Volume);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[INSTRUMENT] saving the volume of {instrument} failed", instrument.DisplayName);
            }
        }

        /// <summary>Forgets every instrument, e.g. when the user changes; the next refresh finds them again.</summary>
        public void Reset()
        {
            foreach (var device in _devices.Values) device.Dispose();
            _devices.Clear();
            // Clearing registrations too makes the next refresh register every input again.
            _registered.Clear();
            CurrentInstrument = null;
        }

        public override void Dispose()
        {
            Reset();
            base.Dispose();
        }
    }
}
