using Cysharp.Threading.Tasks;
using Lib;
using System;
using Veldetro.Client;
using Veldetro.Core.Synths;
using Veldetro.Midi;
using Veldetro.Midi.Synth;
using UnityEngine.Events;

namespace Audio.Synths
{
    /// <summary>
    /// The WebGL half of the engine contract: the built-in WebAssembly engine,
    /// driven synchronously from the main thread. Only loading the engine is
    /// asynchronous; notes, gain and parameters go straight to the bridge.
    /// </summary>
    public class WebGLEngineSynthDevice : IZ.Core.Data.TransientObject, IMidiSynthDevice
    {
        private readonly string _device;
        public InstrumentSynthFile SynthFile { get; }

        public UnityEvent<float[]> OnPcmDataReceived { get; } = new();

        private float _gain = 1f;

        private WebGLEngineSynthDevice(TuneUnity tuneUnity, string device, InstrumentSynthFile synthFile)
            : base(tuneUnity)
        {
            _device = device;
            SynthFile = synthFile;
        }

        public static async UniTask<WebGLEngineSynthDevice> CreateSynth(
            TuneUnity tuneUnity, string device, InstrumentSynthFile synthFile,
            int maxVoices = 16)
        {
            // Checked before any other validation so a missing bridge is reported first.
            if (tuneUnity.Blazor == null)
                throw new NullReferenceException("[SYNTH] no blazor bridge to load with!");
            var engine = SynthEngineDescriptor.For(synthFile.EngineKind)
                         ?? throw new NotSupportedException(
                             "This sound needs the latest Calrotec app: update to use it.");
            if (!SynthRules.Supports(synthFile))
                throw new NotSupportedException(
                    "This sound needs the latest Calrotec app: update to use it.");
            var patch = SynthPatchValues.Normalize(engine, synthFile.PatchValues
                ?? throw new InvalidOperationException(
                    $"[SYNTH] {synthFile.Id} arrived without its patch"));
            // Voices must be between 1 and the engine's own maximum inclusive.
            if (maxVoices is < 1 || maxVoices > engine.MaxVoices)
                throw new ArgumentOutOfRangeException(nameof(maxVoices));
            // A false result from the browser becomes an exception so no device exists for an
            // engine that did not load.
            if (!await tuneUnity.Blazor.LoadEngine(device, engine.Kind, patch.Values, maxVoices))
                throw new NotSupportedException(
                    $"[SYNTH] this browser could not load the {engine.Name} engine");
            return new WebGLEngineSynthDevice(tuneUnity, device, synthFile);
        }

        public float Gain
        {
            get => _gain;
            set { _gain = value; BlazorBridge.SynthEngineGain(_device, value); }
        }

        public void SetParam(int index, int value) =>
            BlazorBridge.SynthEngineParam(_device, index, value);

        /// <summary>
        /// The channel is not passed on; the web engine is addressed only by device id.
        /// </summary>
        public void PressNote(int semitone, int channel = 0,
                              int velocity = 127) =>
            BlazorBridge.SynthPressNote(_device, semitone, velocity);

        public void ReleaseNote(int semitone, int channel = 0) =>
            BlazorBridge.SynthReleaseNote(_device, semitone);

        public void BendNote(int val, int channel = 0) =>
            BlazorBridge.SynthEngineBend(_device, val);

        public override void Dispose()
        {
            // Unloads the engine under the same id it was loaded with.
            BlazorBridge.SynthUnloadEngine(_device);
            base.Dispose();
        }
    }

    /// <summary>
    /// A soundfont or web synth played by the browser, the only device kind that supports scheduled
    /// notes.
    /// </summary>
    public class WebGLSynthDevice : IZ.Core.Data.TransientObject, IMidiSynthDevice
    {
        /// <summary>
        /// Includes a random suffix added at creation, so it differs from the id the caller passed
        /// in.
        /// </summary>
        private readonly string _synthId;
        private readonly TuneUnity _tuneUnity;

        public void PressNote(
            int semitone,
            int channel = 0,
            int velocity = 127)
        {
            BlazorBridge.SynthPressNote(_synthId, semitone, velocity);
        }

        public void ReleaseNote(int semitone, int channel = 0)
        {
            BlazorBridge.SynthReleaseNote(_synthId, semitone);
        }

        /// <summary>Play ahead of time: the exact DSP moment the web engine
        /// starts the note, chosen by the same internal owner as press/release
        /// and MIDI out. External MIDI returns false from the caller for that
        /// source because the web engine is not sounding it.</summary>
        public bool ScheduleNote(int semitone, double playhead, double delay,
            double duration, int velocity)
        {
            // The bridge's result is returned so the caller knows whether the browser accepted the
            // schedule.
            return BlazorBridge.SynthScheduleNote(_synthId, semitone, playhead,
                delay, duration, velocity);
        }

        public void CancelScheduled()
        {
            BlazorBridge.SynthCancel(_synthId);
        }

        public void BendNote(int val, int channel = 0)
        {
            // no engines/browsers use this right now
        }

        private float _gain = 1;

        public float Gain
        {
            get => _gain;
            set
            {
                _gain = value;
                BlazorBridge.SynthEngineGain(_synthId, value);
            }
        }

        public InstrumentSynthFile SynthFile { get; }

        public UnityEvent<float[]> OnPcmDataReceived { get; } = new();

        private WebGLSynthDevice(TuneUnity tuneUnity, string synthId, InstrumentSynthFile synthFile) : base(tuneUnity)
        {
            _tuneUnity = tuneUnity;
            SynthFile = synthFile;
            _synthId = synthId;
        }

        public static async UniTask<WebGLSynthDevice>
            CreateSynth(TuneUnity tuneUnity, string synthId, InstrumentSynthFile synthFile)
        {
            if (tuneUnity.Blazor == null)
                throw new NullReferenceException("[SYNTH] no blazor bridge to load with!");

            // A second copy of the same body may exist on the kit lane; its
            // identity must not collide with the first inside the engine.
            synthId += "-" + System.Guid.NewGuid().ToString("N");
            // A held asset takes priority: its bytes are read locally and loaded as a soundfont
            // with the file's bank and preset; only without one is the web id used.
            if (!string.IsNullOrEmpty(synthFile.CanonicalAssetId))
            {
                var bytes = await HeldSynthFiles.Read(tuneUnity.Context, synthFile);
                await tuneUnity.Blazor.LoadSoundFont(
                    synthId, bytes, synthFile.Bank, synthFile.Preset);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(synthFile.WebId))
                    throw new NullReferenceException(
                        $"[SYNTH] {synthFile.Id} has no Web file to load with!");
                await tuneUnity.Blazor.LoadSynth(synthId, synthFile.WebId);
            }
            return new WebGLSynthDevice(tuneUnity, synthId, synthFile);
        }

        public override void Dispose()
        {
            // The soundfont unload is used for both soundfont and web-id synths loaded by this
            // class.
            BlazorBridge.SynthUnloadSoundFont(_synthId);
            base.Dispose();
        }

        /// <summary>
        /// A drum kit in the web engine. A held soundfont asset loads like any
        /// other synth; otherwise the engine plays the drums of its bundled
        /// General MIDI bank.
        /// </summary>
        public static async UniTask<WebGLSynthDevice> CreateDrumKit(
            TuneUnity tuneUnity, string synthId, InstrumentSynthFile synthFile)
        {
            if (tuneUnity.Blazor == null)
                throw new NullReferenceException("No bridge for drum kit");
            // Delegates to CreateSynth, which adds its own unique suffix, so the suffix is not
            // added twice.
            if (!string.IsNullOrEmpty(synthFile.CanonicalAssetId))
                return await CreateSynth(tuneUnity, synthId, synthFile);
            // The bundled kit needs the same unique suffix for two kits not to collide.
            synthId += "-" + System.Guid.NewGuid().ToString("N");
            await tuneUnity.Blazor.LoadDrumKit(synthId, "FluidR3_GM",
                SynthSeed.WebDrumNotes);
            return new WebGLSynthDevice(tuneUnity, synthId, synthFile);
        }
    }
}
