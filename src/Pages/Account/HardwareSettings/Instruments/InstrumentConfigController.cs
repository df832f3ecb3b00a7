/*
 * Runs the settings panel for one connected instrument device. The constructor binds labels and
 * buttons by name, builds the volume control, volume meter and synth picker, and subscribes the
 * meter to the current synth's PCM output. A volume change is forwarded to the instruments
 * service. A synth pick swaps the instrument's synth and moves the PCM listener to the new one.
 * Preview plays note 60 for 400 ms on the configured synth. One cancellation source is shared by
 * every async path, and Dispose cancels it, so work that finishes after the panel closes stops
 * before touching UI or listeners.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Audio.Instruments;
using Audio.Midi.Input;
using Audio.Synths;
using Components.Synths;
using Components.Volume;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Synths;
using UnityEngine.UIElements;

namespace Pages.Account.HardwareSettings.Instruments
{
    public class InstrumentConfigController : TuneUiController
    {
        private readonly InstrumentListController _controller;

        /// <summary>
        /// Cancelled only in Dispose. PreviewAsync, LoadMySynths and OnSynthChangedAsync each check
        /// it after awaiting, so late completions do nothing.
        /// </summary>
        private readonly CancellationTokenSource     _previewCancellation = new();
        private readonly InstrumentDevice            _instrument;
        private readonly UnityEngine.UIElements.Label           _nameLabel;
        /// <summary>
        /// Prevents overlapping previews. It is set at the start of PreviewAsync, cleared in its
        /// finally block, and read by RenderData to keep the button disabled meanwhile.
        /// </summary>
        private          bool               _previewing;
        private readonly UnityEngine.UIElements.Label           _volLbl;
        private readonly Button             _closeBtn;
        private readonly VolumeControl      _volumeControl;
        private readonly VolumeMeter        _volumeMeter;
        private readonly SynthPickerController _synthPickerController;
        private readonly Button             _previewBtn;
        private readonly UnityEngine.UIElements.Label           _previewStatus;
        private readonly Button             _buildSynthBtn;

        private List<InstrumentSynthesizer> _synthOptions = new();

        private UnityMidiInputDevice? Device => _instrument.MidiInputDevice;
        /// <summary>
        /// Gives "Disconnected" when there is no MIDI input device; otherwise gives the device
        /// state's enum name in title case.
        /// </summary>
        private string DeviceState => Device?.DeviceState.ToString().ToProperTitle() ?? "Disconnected";
        public InstrumentConfigController(InstrumentListController controller, VisualElement root, InstrumentDevice instrument) : base(controller.Context, root)
        {
            _controller = controller;
            _instrument = instrument;
            _nameLabel  = root.Q<UnityEngine.UIElements.Label>("name");
            _volLbl     = root.Q<UnityEngine.UIElements.Label>("volumeLbl");
            _closeBtn   = root.Q<Button>("closeBtn");

            _volumeControl = new VolumeControl(Context, Q("volumeControl"));
            _volumeControl.OnVolumeChanged.AddListener(OnVolumeChanged);

            _volumeMeter = new VolumeMeter(Context, Q("volumeMeter"));
            _volumeMeter.VolumeFactor = 2f;

            _synthPickerController = new SynthPickerController(Context, Q("synthPicker"));
            _synthPickerController.OnSynthChanged.AddListener(OnSynthChanged);

            _previewBtn    = Q<Button>("previewBtn");
            _previewStatus = Q<UnityEngine.UIElements.Label>("previewStatus");
            _previewBtn.clicked += OnPreview;

            _buildSynthBtn       = Q<Button>("buildSynthBtn");
            _buildSynthBtn.text  = "Build a synthesizer";
            _buildSynthBtn.clicked += OnBuildSynth;

            // Fire-and-forget. The loaded list reaches the picker only if the panel has not been
            // disposed by then.
            LoadMySynths().Forget();

            // If the instrument has no synth yet, no meter subscription exists until
            // OnSynthChangedAsync attaches one.
            _instrument.Synth?.OnPcmDataReceived.AddListener(OnPcmData);
            // The list controller's CloseConfig disposes this controller, which removes this
            // handler again.
            _closeBtn.clicked += _controller.CloseConfig;
        }

        private void OnPcmData(float[] data)
        {
            _volumeMeter.UpdateVolume(data);
        }

        // ── Preview ──────────────────────────────────────────────────────────────

        private void OnPreview() => PreviewAsync().Forget();

        private async UniTask PreviewAsync()
        {
            // Returns without doing anything if a preview is already running, the instrument does
            // not use a synth, or the panel is disposed.
            if (_previewing || !_instrument.UsesSynth || _previewCancellation.IsCancellationRequested) return;

            _previewing = true;
            _previewBtn.SetEnabled(false);
            // The picker stays disabled during the preview. The finally block re-enables it only
            // if the panel was not disposed.
            Q("synthPicker").SetEnabled(false);
            _previewStatus.text = "Loading sound...";
            _previewStatus.SetDisplayVisible(true);

            string? error      = null;
            Synthesizer? synth = _instrument.Synth;
            bool notePressed   = false;

            try
            {
                // Wait for any in-flight synth load to finish.
                // The sound preview should play using the instrument's currently configured synthesizer,
                // because the change would be applied on close.
                await UniTask.WaitUntil(() => !_instrument.IsLoadingSynth, cancellationToken: _previewCancellation.Token);

                // A null synth after loading throws. Its message is caught below and shown in the
                // preview status.
                synth = _instrument.Synth ?? throw new InvalidOperationException("Sound could not load. Try again.");
                // Velocity comes from instrument volume scaled by 127/100, so volume 100 gives
                // 127. Volume 0 is raised to 1.
                synth.PressNote(60, 0, Math.Max(1, _instrument.Instrument.Volume * 127 / 100));
                // Marks that a note is sounding, so the finally block releases only a note that
                // was actually pressed.
                notePressed = true;

                _previewStatus.text = "Playing preview...";
                await UniTask.Delay(400, cancellationToken: _previewCancellation.Token);
            }
            catch (OperationCanceledException) when (_previewCancellation.IsCancellationRequested) { }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                try
                {
                    // Releases the note on the same synth instance that pressed it.
                    if (notePressed)
                        synth?.ReleaseNote(60, 0);
                }
                catch (Exception ex)
                {
                    // A failure during release still sets the error, so it is shown in the status.
                    error = ex.Message;
                }
                _previewing = false;
                _previewStatus.text = error ?? "";
                _previewStatus.SetDisplayVisible(error != null);
                // After disposal the button and picker are left disabled, so a torn-down panel is
                // not reactivated.
                if (!_previewCancellation.IsCancellationRequested)
                {
                    _previewBtn.SetEnabled(true);
                    Q("synthPicker").SetEnabled(true);
                }
            }
        }

        private async UniTask LoadMySynths()
        {
            var my = await Tune.Me.SynthDefCache.LoadMySynths();
            // Skips the picker update if the panel was disposed while the list loaded.
            if (_previewCancellation.IsCancellationRequested) return;

            _synthPickerController.SetMySynths(my);

        }

        private void OnBuildSynth()
        {
            // Opens the synthesizers page through a deep link built with the "new" segment.
            Tune.Navigator.OpenDeepLink(Tune.Sitemap.GetPage<global::Veldetro.Core.Sitemap.Synthesizers.SynthesizersPage>()
                .GetTuneDeepLink("new"));
        }

        private void OnVolumeChanged(short value)
        {
            Tune.AudioVideo.Instruments.UpdateVolume(_instrument.Instrument, value).Forget();
        }

        private void OnSynthChanged(InstrumentSynthesizer synth) => OnSynthChangedAsync(synth).Forget();

        private async UniTask OnSynthChangedAsync(InstrumentSynthesizer synth)
        {
            // Detaches the meter from the old synth before the swap, so it does not keep following
            // the old synth's audio.
            _instrument.Synth?.OnPcmDataReceived.RemoveListener(OnPcmData);
            await _instrument.ChangeSynth(synth);
            // If the panel was disposed during the change, the listener is not re-added, because
            // Dispose has already removed its own.
            if (_previewCancellation.IsCancellationRequested) return;
            // Attaches to whatever synth the instrument holds after the change, which may be null.
            _instrument.Synth?.OnPcmDataReceived.AddListener(OnPcmData);
        }

        // ── Render / dispose ─────────────────────────────────────────────────────

        public override void RenderData()
        {
            base.RenderData();

            _nameLabel.text = _instrument.Instrument.DisplayName;

            _previewBtn.SetDisplayVisible(_instrument.UsesSynth);
            // Preview is allowed while a synth is still loading, because PreviewAsync waits for
            // loading to finish.
            _previewBtn.SetEnabled(!_previewing && (_instrument.Synth != null || _instrument.IsLoadingSynth));

            // Populate the synth picker from the current instrument state.
            _volumeControl.Volume = _instrument.Instrument.Volume;

            // An instrument without its own synthesizer shows its category's default in the
            // picker.
            var currentSynth = _instrument.Instrument.Synthesizer ?? Tune.Me.SynthDefCache.DefaultForInstrumentCategory(_instrument.Instrument.InstrumentCategory);
            _synthPickerController.SetCurrentSynth(currentSynth);
        }

        public override void Dispose()
        {
            // Cancels first, so async work that resumes later sees the cancellation before the UI
            // below is disposed.
            _previewCancellation.Cancel();
            _previewBtn.clicked    -= OnPreview;
            _buildSynthBtn.clicked -= OnBuildSynth;
            _closeBtn.clicked      -= _controller.CloseConfig;
            // Removes the listener from the synth the instrument holds now, which
            // OnSynthChangedAsync keeps in step.
            _instrument.Synth?.OnPcmDataReceived.RemoveListener(OnPcmData);
            _volumeControl.Dispose();
            _volumeMeter.Dispose();
            _synthPickerController.Dispose();
            base.Dispose();
        }
    }
}
