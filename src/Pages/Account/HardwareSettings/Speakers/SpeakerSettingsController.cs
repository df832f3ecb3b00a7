/*
 * Runs the speakers account sub-page, which has four parts: a speaker-device dropdown, an output
 * buffer slider, a MIDI sound-output chooser with a keyboard-forwarding toggle, and a key-lights
 * editor. The constructor finds each element by name and registers change callbacks that write to
 * Tune.Me.Prefs or start and stop devices. It also subscribes the render methods to device and
 * light-status events. RenderData repaints every section, and the render methods set values
 * without notifying, so a repaint does not fire the change callbacks again. Dispose removes the
 * listeners the constructor added to the shared services and the slider, and stops any running
 * light test.
 */
using System;
using System.Linq;
using Audio;
using Audio.Midi.Output;
using Audio.Wave;
using Components.Sliders;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Recording.KeyLights;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Tools;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Speakers
{
    public class SpeakerSettingsController : AccountScreenSubPageController<SpeakersAccountPage>
    {
        private readonly SliderIntController _bufferSlider;

        private readonly DropdownField _speakersDropdown;
        private readonly ISpeakerManager _speakers;

        private readonly DropdownField _soundOutput;
        private readonly Toggle _forwardInput;
        private readonly Button _connectMidi;
        private readonly Label _outputHelp;
        /// <summary>
        /// Runs in step with _soundOutput.choices: slot 0 is "" for the built-in synthesizer and
        /// slot i+1 is the key of available device i, so a chosen label's index maps back to a key.
        /// </summary>
        private string[] _outputKeys = Array.Empty<string>();

        // The choices the list was last built from, so an unchanged re-render doesn't log again.
        private string _outputReceipt;
        /// <summary>
        /// Set only by ConnectMidi; RenderOutput shows its message only when it is Denied.
        /// </summary>
        private ToolMidiStatus _midiStatus;

        private readonly DropdownField _lightsProfile;
        private readonly DropdownField _lightsOutput;
        private readonly DropdownField _lightsChannel;
        private readonly DropdownField _lightsRange;
        private readonly Label _lightsDescription;
        private readonly Label _lightsStatus;
        private readonly Button _lightsTest;
        /// <summary>
        /// Runs in step with _lightsOutput.choices; slot 0 is "" for the placeholder meaning no
        /// light output.
        /// </summary>
        private string[] _lightOutputKeys = Array.Empty<string>();
        /// <summary>
        /// The key-lights values the form edits, starting from the saved prefs; the prefs receive a
        /// normalized form of this draft on each edit.
        /// </summary>
        private KeyLightSettings _lightsDraft;

        public SpeakerSettingsController(AccountScreen context, VisualElement root, int tabIdx = -1)
            : base(context, root, tabIdx)
        {
            // May be null; every later use either returns early or uses a null-conditional call.
            _speakers = Tune.AudioVideo.Speakers;

            _soundOutput = Q<DropdownField>("soundOutput");
            _forwardInput = Q<Toggle>("forwardInput");
            _forwardInput.label = "Also send my keyboard's notes to the DAW";
            _connectMidi = Q<Button>("connectMidi");
            _outputHelp = Q<Label>("outputHelp");
            _soundOutput.RegisterValueChangedCallback(OnSoundOutputChanged);
            _forwardInput.RegisterValueChangedCallback(evt =>
            {
                var flags = Tune.Me.Prefs.AudioFlags;
                // Sets or clears only the forwarding bit and keeps the other flags, e.g. turning
                // the toggle off applies flags & ~ForwardMidiInput.
                Tune.Me.Prefs.AudioFlags = evt.newValue ? flags | AudioPrefFlag.ForwardMidiInput : flags & ~AudioPrefFlag.ForwardMidiInput;
            });
            // Fire-and-forget; ConnectMidi stores the outcome and repaints the output section
            // itself.
            _connectMidi.clicked += () => ConnectMidi().Forget();
            Q<Button>("dawHelp").text = "Playing through a DAW";
            Q<Button>("dawHelp").clicked += () =>
            {
                Log.Information("[MIDI] speakers help {path}", "/help/hardware/midi-keyboards#playing-through-a-daw");
                Lib.BlazorBridge.OpenUrl(Context.App.Url.TrimEnd('/') + "/help/hardware/midi-keyboards#playing-through-a-daw");
            };
            Tune.AudioVideo.Midi.Output.OnDevicesChanged.AddListener(RenderOutput);

            _speakersDropdown = Q<DropdownField>("speakers");
            _speakersDropdown.RegisterValueChangedCallback(OnDeviceChanged);
            _speakers?.OnDevicesChanged.AddListener(OnDevicesChanged);

            // The slider is bounded to 4..256, and its start value is read from the saved buffer
            // size.
            _bufferSlider = new SliderIntController(
                Context,
                Q<VisualElement>("buffer"),
                min: 4, max: 256
            );
            _bufferSlider.Value = Tune.Me.Prefs.AudioOutputBufferSize;
            _bufferSlider.OnValueChanged.AddListener(OnBufferSliderChanged);

            _lightsProfile = Q<DropdownField>("keyLightsProfile");
            _lightsOutput = Q<DropdownField>("keyLightsOutput");
            _lightsChannel = Q<DropdownField>("keyLightsChannel");
            _lightsRange = Q<DropdownField>("keyLightsRange");
            _lightsDescription = Q<Label>("keyLightsDescription");
            _lightsTest = Q<Button>("keyLightsTest");
            _lightsStatus = Q<Label>("keyLightsStatus");
            Q<Label>("keyLightsHeading").text = "Key lights";
            _lightsProfile.label = "Light-up keyboard";
            _lightsOutput.label = "Light output";
            _lightsChannel.label = "Light channel";
            _lightsRange.label = "Keyboard range";
            _lightsProfile.choices = KeyLightChoices.ProfileLabels.ToList();
            _lightsChannel.choices = KeyLightChoices.ChannelLabels.ToList();
            _lightsDraft = Tune.Me.Prefs.KeyLights;

            _lightsProfile.RegisterValueChangedCallback(evt =>
                EditLights(KeyLightChoices.Edit(_lightsDraft, KeyLightChoices.ProfileAt(_lightsProfile.choices.IndexOf(evt.newValue)))));
            _lightsOutput.RegisterValueChangedCallback(evt =>
            {
                var index = _lightsOutput.choices.IndexOf(evt.newValue);
                // IndexOf gives -1 for an unknown label, and this bound check also guards against
                // the labels and keys falling out of step.
                if (index >= 0 && index < _lightOutputKeys.Length)
                {
                    EditLights(KeyLightChoices.Edit(_lightsDraft, output: _lightOutputKeys[index]));
                }
            });
            _lightsChannel.RegisterValueChangedCallback(evt =>
                EditLights(KeyLightChoices.Edit(_lightsDraft, channel: _lightsChannel.choices.IndexOf(evt.newValue) + 1)));
            _lightsRange.RegisterValueChangedCallback(evt =>
                EditLights(KeyLightChoices.Edit(_lightsDraft, rangeIndex: _lightsRange.choices.IndexOf(evt.newValue))));
            _lightsTest.clicked += () =>
            {
                var lights = Tune.AudioVideo.Midi.Output.Lights;
                // One button serves both actions: it stops a running test, or otherwise starts
                // one.
                if (lights.Status == KeyLightStatus.Testing)
                {
                    lights.StopTest();
                }
                else
                {
                    lights.StartTest().Forget();
                }
            };
            // Repaints on light-status changes and on device changes, because the output list is
            // built from the available devices.
            Tune.AudioVideo.Midi.Output.Lights.OnStatusChanged.AddListener(RenderLights);
            Tune.AudioVideo.Midi.Output.OnDevicesChanged.AddListener(RenderLights);
        }

        // A key-lights edit takes effect in full and stops a test light, which must not keep
        // holding the old setting's note.
        private void EditLights(KeyLightSettings draft)
        {
            _lightsDraft = draft;
            // The test is stopped before saving, so its note does not outlive the setting it was
            // started with.
            Tune.AudioVideo.Midi.Output.Lights.StopTest();
            // The prefs get Normalized applied to Copy of the draft, while _lightsDraft stays the
            // value the form keeps editing.
            Tune.Me.Prefs.KeyLights = draft.Copy().Normalized();
            RenderLights();
        }

        private void RenderLights()
        {
            var lights = Tune.AudioVideo.Midi.Output.Lights;
            var info = _lightsDraft.ProfileInfo;

            _lightsProfile.SetValueWithoutNotify(_lightsProfile.choices[KeyLightChoices.ProfileIndex(_lightsDraft.Profile)]);

            // The leading "" slot means no output; the remaining slots are the device keys that
            // KeyLightChoices.Outputs keeps.
            _lightOutputKeys = new[] { "" }
                .Concat(KeyLightChoices.Outputs(Tune.AudioVideo.Midi.Output.AvailableDevices.Select(d => d.DeviceKey)))
                .ToArray();
            // The labels are a placeholder followed by the raw keys, so label i and key i match
            // for every i.
            _lightsOutput.choices = new[] { "Light output…" }.Concat(_lightOutputKeys.Skip(1)).ToList();
            // A null Output is treated as "" and selects the placeholder; a key no longer present
            // gives -1, which also falls back to slot 0.
            var outputIndex = Array.IndexOf(_lightOutputKeys, _lightsDraft.Output ?? "");
            _lightsOutput.SetValueWithoutNotify(_lightsOutput.choices[outputIndex < 0 ? 0 : outputIndex]);
            // Clamping keeps the lookup in range: a saved channel of 0 shows label 0, and 20 shows
            // label 15.
            _lightsChannel.SetValueWithoutNotify(_lightsChannel.choices[Math.Clamp(_lightsDraft.Channel, 1, 16) - 1]);
            _lightsRange.choices = KeyLightChoices.RangeLabels(_lightsDraft.Profile).ToList();
            // Some profiles yield no range labels, and indexing an empty list would throw.
            if (_lightsRange.choices.Count > 0)
            {
                _lightsRange.SetValueWithoutNotify(_lightsRange.choices[KeyLightChoices.RangeIndex(_lightsDraft)]);
            }

            // A null ProfileInfo hides the output, range and test controls.
            var on = info != null;
            _lightsOutput.style.display = on ? DisplayStyle.Flex : DisplayStyle.None;
            _lightsChannel.style.display = info?.ChooseChannel == true ? DisplayStyle.Flex : DisplayStyle.None;
            // The range picker is shown only when there is an actual choice, meaning more than one
            // label.
            _lightsRange.style.display = on && _lightsRange.choices.Count > 1 ? DisplayStyle.Flex : DisplayStyle.None;
            _lightsTest.style.display = on ? DisplayStyle.Flex : DisplayStyle.None;
            _lightsTest.text = lights.Status == KeyLightStatus.Testing ? "Stop test" : "Test lights";
            // The test depends on the saved settings in lights.Settings, not on the draft.
            _lightsTest.SetEnabled(lights.Settings.IsOn);

            _lightsDescription.text = KeyLightChoices.Describe(_lightsDraft.Profile);
            // While the saved lights are on, their live status shows; otherwise the draft's status.
            var status = lights.Settings.IsOn ? lights.Status : KeyLightChoices.DraftStatus(_lightsDraft);
            _lightsStatus.text = KeyLightChoices.Message(status, lights.State);
        }

        private void OnBufferSliderChanged(int value, bool done)
        {
            // Only the final value (done true) is saved; intermediate drag values are ignored. The
            // 4..256 range fits the ushort cast.
            if (done)
            {
                Tune.AppFlow
                    .LoadingScreen
                    .RunLoadingActionAsync("Saving...", () =>
                    {
                        Tune.Me.Prefs.AudioOutputBufferSize = (ushort)value;
                    }, 100)
                    .Forget();
            }
        }

        private void OnDeviceChanged(ChangeEvent<string> evt)
        {
            if (_speakers == null)
            {
                return;
            }
            // Devices are matched by display name, and the first device wins on duplicate names;
            // an unknown name gives null.
            var device = _speakers.AllDevices.FirstOrDefault(m => m.Name == evt.newValue);
            // Returns when the choice matches the current device, including when both are null.
            if (_speakers.CurrentDevice == device)
            {
                return;
            }

            // Choosing a name with no device stops the current device.
            if (device == null)
            {
                _speakers.CurrentDevice?.Stop();
                return;
            }

            device.Start();
        }

        public override void RenderData()
        {
            base.RenderData();

            // The speaker list, then the MIDI output, then the key lights are each rebuilt from
            // current state.
            OnDevicesChanged();
            RenderOutput();
            RenderLights();
        }

        private async UniTask ConnectMidi()
        {
            var enabled = await Tune.AudioVideo.Midi.Retry();
            // Tracing the ternary: a true Retry result gives Ready; a false result gives Denied
            // when Web MIDI exists and Unsupported when it does not.
            _midiStatus = enabled
                ? ToolMidiStatus.Ready
                : (MidiOutputManager.HasWebMidi ? ToolMidiStatus.Denied : ToolMidiStatus.Unsupported);
            RenderOutput();
        }

        private void RenderOutput()
        {
            var output = Tune.AudioVideo.Midi.Output;
            var devices = output.AvailableDevices;

            // With two devices A and B, the keys are ["", A, B] and the labels are ["Chordzy
            // synthesizer", A's name, B's name]. A device keyed "Chordzy" gets a DAW-port label
            // instead.
            _outputKeys = new[] { "" }.Concat(devices.Select(d => d.DeviceKey)).ToArray();
            _soundOutput.choices = new[] { "Chordzy synthesizer" }
                .Concat(devices.Select(d => d.DeviceKey == "Chordzy" ? "Chordzy (MIDI port for your DAW)" : d.DisplayName))
                .ToList();
            // A null pref maps to "" and index 0; an unknown key gives -1, which shows label 0
            // here, while the receipt keeps the raw -1.
            var index = Array.IndexOf(_outputKeys, Tune.Me.Prefs.SoundOutput ?? "");
            _soundOutput.SetValueWithoutNotify(_soundOutput.choices[index < 0 ? 0 : index]);

            var showForwarding = ToolMidi.ShowsForwardInput(Tune.Me.Prefs.SoundOutput);
            _forwardInput.style.display = showForwarding ? DisplayStyle.Flex : DisplayStyle.None;
            _forwardInput.SetValueWithoutNotify(output.ForwardsInput);

            var web = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer;
            // Only on WebGL without MIDI access is the chooser swapped for the connect button.
            var showChooser = web && !Tune.AudioVideo.Midi.IsAvailable;
            _soundOutput.style.display = showChooser ? DisplayStyle.None : DisplayStyle.Flex;
            _connectMidi.style.display = showChooser ? DisplayStyle.Flex : DisplayStyle.None;
            _connectMidi.SetEnabled(MidiOutputManager.HasWebMidi);
            // The order of checks is: no Web MIDI gives the unsupported message; a denied connect
            // gives its message; otherwise the DAW setup hint is shown.
            _outputHelp.text = !MidiOutputManager.HasWebMidi
                ? ToolMidi.Message(ToolMidiStatus.Unsupported)
                : (_midiStatus == ToolMidiStatus.Denied
                    ? ToolMidi.Message(_midiStatus)
                    : ToolMidi.DawSetupHint(MidiOutputManager.IsWindows, web, MidiOutputManager.HasWebMidi));

            // The receipt is built from the labels plus the selection and visibility state. It is
            // checked after the UI is updated, so repaints always happen and only the logging is
            // skipped when nothing changed.
            var receipt = string.Join("\n", _soundOutput.choices) + $"\n{index}:{showForwarding}:{output.ForwardsInput}:{showChooser}";
            if (_outputReceipt == receipt)
            {
                return;
            }
            _outputReceipt = receipt;
            Log.Information("[MIDI] speakers output choices {count}; selected {index}; forwarding visible {visible}; enabled {enabled}",
                _soundOutput.choices.Count, index < 0 ? 0 : index, showForwarding, output.ForwardsInput);
            for (var i = 0; i < _soundOutput.choices.Count; i++)
            {
                Log.Information("[MIDI] speakers output choice {index}: {label}", i, _soundOutput.choices[i]);
            }
        }

        private void OnSoundOutputChanged(ChangeEvent<string> evt)
        {
            var index = _soundOutput.choices.IndexOf(evt.newValue);
            // Guards against a label not found (-1) or a key list out of step with the labels.
            if (index < 0 || index >= _outputKeys.Length)
            {
                return;
            }
            var selected = _outputKeys[index];
            // Re-choosing the saved output does nothing; a null pref compares as "".
            if ((Tune.Me.Prefs.SoundOutput ?? "") == selected)
            {
                return;
            }
            Tune.AudioVideo.Midi.Output.Select(selected);
            // Only a choice that Output reports as external is logged and sent as an analytics
            // event.
            if (Tune.AudioVideo.Midi.Output.IsExternal)
            {
                Log.Information("[MIDI] speakers event device_connected {destination}", selected);
                TuneAnalytics.Emit("device_connected", new DeviceParams { Type = "midi-out", Name = selected });
            }
            RenderOutput();
        }

        private void OnDevicesChanged()
        {
            if (_speakers == null)
            {
                return;
            }
            _speakersDropdown.choices = _speakers.AllDevices
                .Select(m => m.Name)
                .ToList();
            // Setting value notifies OnDeviceChanged, but the name it finds there is the current
            // device's, so that callback returns without restarting anything.
            _speakersDropdown.value = _speakers.CurrentDevice?.Name;
            Log.Debug("[SPEAKER] {name}", _speakers.CurrentDevice?.Name);
        }

        public override void Dispose()
        {
            Tune.AudioVideo.Midi.Output.OnDevicesChanged.RemoveListener(RenderOutput);
            Tune.AudioVideo.Midi.Output.Lights.OnStatusChanged.RemoveListener(RenderLights);
            Tune.AudioVideo.Midi.Output.OnDevicesChanged.RemoveListener(RenderLights);
            // A test left running would keep lighting keys after the page is gone.
            Tune.AudioVideo.Midi.Output.Lights.StopTest();
            _speakers?.OnDevicesChanged.RemoveListener(OnDevicesChanged);
            _bufferSlider.OnValueChanged.RemoveListener(OnBufferSliderChanged);
            base.Dispose();
        }

    }
}
