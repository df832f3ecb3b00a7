using Audio.Instruments;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Recording;
using Veldetro.Core.Tools;
using Veldetro.Midi;
using Veldetro.Midi.Output;
using UnityEngine;
using UnityEngine.Events;
using static IZ.Core.Contexts.ZContexts;
namespace Audio.Midi.Output
{
    /// <summary>
    /// <para>
    /// Owns the application's MIDI output. The chosen output may be
    /// internal sound, the app's own virtual port, or a real external
    /// port selected by its key.
    /// </para>
    /// <para>
    /// Input routes are refreshed whenever the output changes.
    /// </para>
    /// </summary>
        public class MidiOutputManager : MidiIO<UnityMidiOutputDevice>
        {

            private static bool? _isWindows;
            /// <summary>
            /// The platform is checked once and cached; if the check throws, the platform is
            /// treated as not Windows.
            /// </summary>
            public static bool IsWindows => _isWindows ?? (_isWindows = ProbeIsWindows()).Value;

            private static bool ProbeIsWindows()
            {
                try { return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer; }
                catch (Exception) { return false; }
            }
            public static bool HasWebMidi => true;

            private IMidiOutputBridge _outputBridge;
            private bool _started;
            private bool _disposing;
            private bool _virtualAttempted;
            private string _missingLogged;
            private KeyLightOutput _lights;
            private TuneUnityPrefs Prefs => AudioVideo.Prefs;
            public UnityMidiOutputDevice Current { get; private set; }
            /// <summary>
            /// Real ports, whose index is zero or more, are listed by index; the virtual port, at
            /// -1, is placed first.
            /// </summary>
            public List<UnityMidiOutputDevice> AvailableDevices =>
                base.AvailableDevices.OrderBy(d => d.DeviceIndex >= 0 ? 1 : 0).ThenBy(d => d.DeviceIndex).ToList();
            /// <summary>
            /// The chosen sound output is the active external MIDI output
            /// (see <see cref="Veldetro.Midi.Output.MidiOutRouting.IsExternal"/>).
            /// </summary>
            public bool IsExternal => MidiOutRouting.IsExternal(Prefs.SoundOutput) && Current != null;
            /// <summary>
            /// Whether received notes are echoed to this output.
            /// </summary>
            public bool ForwardsInput => Prefs.AudioFlags.HasFlag(AudioPrefFlag.ForwardInputToMidiOut);
            public UnityEvent OnDevicesChanged { get; } = new UnityEvent();

            /// <summary>
            /// Ownership of opened real output ports (see
            /// <see cref="Veldetro.Midi.Output.MidiPortLeases"/>), shared by the
            /// sound output and the key lights.
            /// </summary>
            private readonly MidiPortLeases _leases = new MidiPortLeases();
            private int _virtualId = -1;

            public MidiOutputManager(MidiManager mgr) : base(mgr)
            {
                Prefs.OnValueChanged += OnPreferenceChanged;
            }

            /// <summary>
            /// Fresh profiles default to internal sound; whether input is
            /// forwarded by default depends on the platform.
            /// </summary>
            private void InitializePreferences()
            {
                // A saved sound output choice means the profile has been set up, so neither
                // default is written over the user's choices.
                if (Prefs.HasSoundOutputPreference) return;

                if (MidiOutRouting.DefaultForwardsInput(IsWindows))
                    Prefs.AudioFlags |= AudioPrefFlag.ForwardInputToMidiOut;
                // An empty key selects internal sound.
                Prefs.SoundOutput = "";
            }

            /// <summary>
            /// No virtual port is opened.
            /// </summary>
            private static bool CanOpenVirtualPort => false;
            private IMidiOutputBridge CreateOutputBridge() => new MidiOUTDeviceSTANDALONE(Log);
            public UniTask Startup()
            {
                try
                {
                    if (!_started)
                    {
                        InitializePreferences();
                        var bridge = _outputBridge ?? (_outputBridge = CreateOutputBridge());
                        // The virtual port is attempted once.
                        var virtualPort = !_virtualAttempted && CanOpenVirtualPort;
                        _virtualAttempted = true;
                        var (started, virtualId) = MidiOutRouting.TryStart(
                            bridge.Init,
                            virtualPort ? () => bridge.OpenVirtualPort("Chordzy", false) : null,
                            reason => Information(Log, "{reason}", reason));
                        _started = started;
                        // The virtual id is kept only if this call tried to open one, so a later
                        // Startup does not overwrite it.
                        if (virtualPort) _virtualId = virtualId;
                    }
                    return Refresh();
                }
                catch (Exception e)
                {
                    Warning(Log, e, "[MIDI] output routing did not start; using internal sound");
                    return UniTask.CompletedTask;
                }
            }
            public UniTask Refresh()
            {
                try { RefreshPorts(); }
                catch (Exception e) { Warning(Log, e, "[MIDI] output scan failed; using internal sound"); }
                return UniTask.CompletedTask;
            }
            private void RefreshPorts()
            {
                if (!_started || _outputBridge == null) return;

                // Every known device begins as a candidate to be missing, and whatever the scan
                // finds is removed from this map.
                var previous = AllDevices.ToDictionary(d => d.DeviceKey);
                if (_virtualId >= 0)
                {
                    var virtual_ = AddDevice(-1, "Chordzy",
                        _ => new UnityMidiOutputDevice(Context, "Chordzy", _virtualId, 0));
                    virtual_.DeviceIndex = -1;
                    virtual_.DeviceState = virtual_ == Current ? DeviceState.Selected : DeviceState.Available;
                    previous.Remove(virtual_.DeviceKey);
                }

                // Two real ports may share a name; a per-name counter gives each
                // its own stable key.
                var nameCounts = new Dictionary<string, int>();
                var count = _outputBridge.GetDeviceCount();
                for (var index = 0; index < count; index++)
                {
                    var name = _outputBridge.GetDeviceName(index);
                    nameCounts.TryGetValue(name, out var seen);
                    nameCounts[name] = seen + 1;
                    // The first port with a name has disambiguator 0; the second has 2 and the
                    // third 3, so for example two ports both named "Piano" get the keys for 0 and
                    // 2.
                    var disambiguator = seen == 0 ? 0 : seen + 1;
                    var key = UnityMidiDevice.GetDeviceKey(name, disambiguator);
                    // When the app's virtual port exists, a scanned real port with the same key is
                    // skipped so that the port does not appear twice.
                    if (key == "Chordzy" && _virtualId >= 0) continue;

                    var device = AddDevice(index, key, _ => new UnityMidiOutputDevice(Context, name, -1, disambiguator));
                    device.DeviceIndex = index;
                    // The current device stays Selected, and every other device found is set back
                    // to Available, including one that was Missing and has returned.
                    if (device != Current) device.DeviceState = DeviceState.Available;
                    previous.Remove(key);
                }
                // A device that vanished is not silently replaced by the default output.
                foreach (var missing in previous.Values)
                {
                    // A missing current device is closed before its state changes, and the saved
                    // choice is kept, so it is taken again when it comes back.
                    if (Current == missing) CloseCurrent();
                    missing.DeviceState = DeviceState.Missing;
                }
                ApplySelection();
                // The lights listen to this event to release a missing port or lease it again when
                // the device returns.
                OnDevicesChanged.Invoke();
            }
            public bool Select(string key)
            {
                // "internal" and the empty key both mean internal sound.
                key = key == "internal" ? "" : key;
                var device = MidiOutRouting.IsExternal(key) ? GetDevice(key) : null;
                // An external key that is unknown or missing is refused, and the saved preference
                // stays as it was.
                if (MidiOutRouting.IsExternal(key) && (device == null || device.DeviceState == DeviceState.Missing))
                    return false;

                Prefs.SoundOutput = key;
                ApplySelection();
                // For an external key the return value is false if the lease failed and the output
                // fell back to internal sound.
                return !MidiOutRouting.IsExternal(key) || IsExternal;
            }
            private void ApplySelection()
            {
                var chosen = MidiOutRouting.IsExternal(Prefs.SoundOutput)
                    ? GetDevice(Prefs.SoundOutput)
                    : null;
                // A missing device is handled as though none were chosen, and the saved key is
                // kept for when it returns.
                if (chosen?.DeviceState == DeviceState.Missing) chosen = null;
                if (chosen == null && MidiOutRouting.IsExternal(Prefs.SoundOutput))
                {
                    // Logged once per missing device: a saved, unplugged output is
                    // re-resolved on every scan and must not repeat the line.
                    if (_missingLogged != Prefs.SoundOutput)
                        Information(Log, "[MIDI] chosen output {device} missing; using internal sound until it returns",
                            Prefs.SoundOutput);
                    _missingLogged = Prefs.SoundOutput;
                }
                else _missingLogged = null;
                // With no change nothing is reset, so notes that are sounding and the current
                // lease are not touched.
                if (chosen == Current) return;

                CloseCurrent();
                if (chosen != null)
                {
                    // If the lease fails, Current stays null and internal sound is used, while the
                    // preference keeps the external key.
                    if (Lease(chosen) >= 0)
                    {
                        chosen.DeviceState = DeviceState.Selected;
                        Current = chosen;
                    }
                    else Information(Log, "[MIDI] output {device} unavailable; using internal sound", chosen.DeviceKey);
                }
                RefreshInputRoutes();
            }
            private void CloseCurrent()
            {
                if (Current == null) return;

                // Release any active notes before handing the port over.
                Reset();
                ReleaseLease(Current);
                Current.DeviceState = DeviceState.Available;
                Current = null;
                RefreshInputRoutes();
            }

            /// <summary>
            /// Leases the device's port: a real port is opened once and shared
            /// by every user (<see cref="Veldetro.Midi.Output.MidiPortLeases"/>);
            /// the virtual port is already open. Returns the bridge id, or -1.
            /// </summary>
            private int Lease(UnityMidiOutputDevice device)
            {
                // The virtual port is already open and is not counted in the leases; it only hands
                // its id to the device.
                if (device.DeviceIndex < 0)
                {
                    device.SetPortId(_virtualId);
                    return _virtualId;
                }
                // The connect callback runs only for the first user of the key; later users get
                // the same id.
                var port = _leases.Acquire(device.DeviceKey, () =>
                    _outputBridge?.ConnectDevice(device.DeviceIndex, false) ?? -1);
                if (port >= 0) device.SetPortId(port);
                return port;
            }

            /// <summary>
            /// Releases the device's port; the real port closes when its last
            /// user lets go. Never touches the virtual port.
            /// </summary>
            private void ReleaseLease(UnityMidiOutputDevice device)
            {
                if (device.DeviceIndex < 0) return;

                _leases.Release(device.DeviceKey, id =>
                {
                    try { _outputBridge?.DisconnectDevice(id, false); }
                    catch (Exception e)
                    {
                        Warning(Log, e, "[MIDI] closing output {device} failed", device.DeviceKey);
                    }
                });
            }

            /// <summary>
            /// Leases the output's port for the keyboard lights. Returns null
            /// when output has not started, the key names the app's own port,
            /// or the device is missing or cannot be opened.
            /// </summary>
            internal UnityMidiOutputDevice LeaseLights(string key)
            {
                // The lights never use internal sound, the app's own port or the virtual entry,
                // because only a real keyboard has keys to light.
                if (string.IsNullOrEmpty(key) || ToolMidi.IsChordzyPort(key) || !_started) return null;
                var device = GetDevice(key);
                if (device == null || device.DeviceState == DeviceState.Missing || device.DeviceIndex < 0)
                    return null;
                // Lease can throw from the bridge; in that case the lights report unavailable
                // instead of breaking the caller.
                try { return Lease(device) >= 0 ? device : null; }
                catch (Exception e)
                {
                    Warning(Log, e, "[LIGHTS] could not open {device}", key);
                    return null;
                }
            }
            internal void ReleaseLights(UnityMidiOutputDevice device) => ReleaseLease(device);
            /// <summary>
            /// One frame to the lights port. Three-byte channel messages go as
            /// a short message; anything else as data.
            /// </summary>
            internal bool SendLights(UnityMidiOutputDevice device, byte[] frame)
            {
                var bridge = _outputBridge;
                if (bridge == null || device.DeviceState == DeviceState.Missing) return false;
                try
                {
                    // Status bytes from 0xF0 up, such as system exclusive, and frames of any
                    // length other than three go through SendData.
                    var sent = frame.Length == 3 && frame[0] < 0xF0
                        ? bridge.SendMessage(frame[0], frame[1], frame[2], device.DeviceId, false)
                        : bridge.SendData(frame, device.DeviceId, false);
                    // A negative result from the bridge counts as a failed send, which makes the
                    // lights release the port.
                    return sent >= 0;
                }
                catch (Exception e)
                {
                    Warning(Log, e, "[LIGHTS] send to {device} failed", device.DeviceKey);
                    return false;
                }
            }
            /// <summary>
            /// Creates the lights output on first use.
            /// </summary>
            public KeyLightOutput Lights => _lights ??= new KeyLightOutput(this);

            public void Send(MidiMessage message)
            {
                var current = Current;
                if (current != null)
                    _outputBridge?.SendMessage(message.CommandAndChannel, message.Data1, message.Data2, current.DeviceId, false);
            }

            /// <summary>
            /// Releases all notes and sounds on the first and the drum channel.
            /// </summary>
            public void Reset()
            {
                // Channel 9 is the General MIDI drum channel, so its notes are silenced as well as
                // those on the first channel.
                foreach (var channel in new[] { 0, 9 })
                {
                    Send(MidiOutRouting.AllNotesOff(channel));
                    Send(MidiOutRouting.AllSoundOff(channel));
                }
            }
            private void OnPreferenceChanged(object sender, string key)
            {
                if (key == "KeyLights")
                {
                    _lights?.Reload();
                    return;
                }
                if (key != "SoundOutput" && key != "AudioFlags") return;

                try
                {
                    // Notes still sounding are stopped before the route can move to another port.
                    Reset();
                    ApplySelection();
                    RefreshInputRoutes();
                    OnDevicesChanged.Invoke();
                }
                catch (Exception e) { Warning(Log, e, "[MIDI] output route change failed; using internal sound"); }
            }

            /// <summary>
            /// Reruns the output route change and reloads the key lights.
            /// </summary>
            public void ReapplyPreferences()
            {
                OnPreferenceChanged(this, "SoundOutput");
                _lights?.Reload();
            }
            private void RefreshInputRoutes()
            {
                // Nothing is re-associated while disposing.
                if (_disposing) return;

                foreach (var device in AudioVideo.Instruments.ConnectedMidiDevices)
                {
                    device.LoadPrefs();
                    if (device.MidiInputDevice != null) Midi.Input.AssociateDevice(device.MidiInputDevice, device);
                }
            }
            public override void Dispose()
            {
                // This is set first so that CloseCurrent and disposing the lights do not
                // re-associate inputs while shutting down.
                _disposing = true;
                Prefs.OnValueChanged -= OnPreferenceChanged;
                // The lights are disposed before the sound output closes, so their clear and
                // release happen while the bridge is still up.
                _lights?.Dispose();
                CloseCurrent();
                if (_virtualId >= 0 && _outputBridge != null)
                {
                    Information(Log, "[MIDI] output closing virtual port {id}", _virtualId);
                    _outputBridge.CloseVirtualPort(_virtualId, false);
                    Information(Log, "[MIDI] output closed virtual port {id}", _virtualId);
                    _virtualId = -1;
                }
                // The bridge is disposed after every lease and the virtual port are closed.
                _outputBridge?.Dispose();
                base.Dispose();
                Information(Log, "[MIDI] output disposed");
            }
        }
    }
