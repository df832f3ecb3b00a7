/*
 * Drives one native synth engine, picked by the patch's engine kind, and exposes it as a mono
 * 32-bit float BASS decoding stream. CreateStream builds the engine, loads the patch, and passes a
 * GCHandle to this object as the user pointer of three static callbacks. The stream procedure
 * renders engine audio into BASS buffers, a DSP copies each rendered block into a ring buffer, and
 * the free sync destroys the engine and releases the handle. Update drains the ring buffer on the
 * caller's thread, raises OnPcmDataReceived and logs audibility. The _active flag lets note,
 * parameter and capture calls reach the engine only between setup and teardown.
 */
namespace Audio.Wave.BassNet.Synths
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Threading;
    using AOT;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using Veldetro.Core.Synths;
    using Veldetro.Midi.Synth;
    using Un4seen.Bass;
    using UnityEngine;
    using UnityEngine.Events;

    /// Renders a synth patch through a native engine into a decoding BASS
    /// stream and hands the rendered samples to listeners.
    public class BassNetFmSynth : BassNetStream, IMidiSynthDevice
    {
        /// <summary>
        /// Common surface over the four native engine families; each subclass forwards to its own
        /// prefixed exports in the same plugin library. Input is a no-op here, so only engines that
        /// override it take external audio.
        /// </summary>
        private abstract class EngineNative
        {
            protected const string PluginName = "ChordzyJuce";

            public abstract string Name { get; }
            public abstract nint Create(int sampleRate, int maxVoices);
            public abstract void Destroy(nint engine);
            public abstract int Load(nint engine, int[] values, int count);
            public abstract void SetParam(nint engine, int index, int value);
            public abstract void NoteOn(nint engine, int note, int velocity);
            public abstract void NoteOff(nint engine, int note);
            public abstract void Control(nint engine, int controller, int value);
            public abstract void PitchBend(nint engine, int value);
            public abstract int Render(nint engine, nint output, int frames);
            public virtual void Input(nint engine, nint input, int frames, int channels) { }
        }

        private sealed class FmNative : EngineNative
        {
            [DllImport(PluginName)] static extern nint FmCreate(int sampleRate, int maxVoices);
            [DllImport(PluginName)] static extern void FmDestroy(nint engine);
            [DllImport(PluginName)] static extern int FmLoad(nint engine, int[] values, int count);
            [DllImport(PluginName)] static extern void FmSetParam(nint engine, int index, int value);
            [DllImport(PluginName)] static extern void FmNoteOn(nint engine, int note, int velocity);
            [DllImport(PluginName)] static extern void FmNoteOff(nint engine, int note);
            [DllImport(PluginName)] static extern void FmControl(nint engine, int controller, int value);
            [DllImport(PluginName)] static extern void FmPitchBend(nint engine, int value);
            [DllImport(PluginName)] static extern int FmRender(nint engine, nint output, int frames);

            public override string Name => "FM";
            public override nint Create(int sampleRate, int maxVoices) => FmCreate(sampleRate, maxVoices);
            public override void Destroy(nint engine) => FmDestroy(engine);
            public override int Load(nint engine, int[] values, int count) => FmLoad(engine, values, count);
            public override void SetParam(nint engine, int index, int value) => FmSetParam(engine, index, value);
            public override void NoteOn(nint engine, int note, int velocity) => FmNoteOn(engine, note, velocity);
            public override void NoteOff(nint engine, int note) => FmNoteOff(engine, note);
            public override void Control(nint engine, int controller, int value) => FmControl(engine, controller, value);
            public override void PitchBend(nint engine, int value) => FmPitchBend(engine, value);
            public override int Render(nint engine, nint output, int frames) => FmRender(engine, output, frames);
        }

        /// <summary>
        /// Its native create takes no voice count, so maxVoices is dropped; ResonatorNative does
        /// the same.
        /// </summary>
        private sealed class ModalNative : EngineNative
        {
            [DllImport(PluginName)] static extern nint ModalCreate(int sampleRate);
            [DllImport(PluginName)] static extern void ModalDestroy(nint engine);
            [DllImport(PluginName)] static extern int ModalLoad(nint engine, int[] values, int count);
            [DllImport(PluginName)] static extern void ModalSetParam(nint engine, int index, int value);
            [DllImport(PluginName)] static extern void ModalNoteOn(nint engine, int note, int velocity);
            [DllImport(PluginName)] static extern void ModalNoteOff(nint engine, int note);
            [DllImport(PluginName)] static extern void ModalControl(nint engine, int controller, int value);
            [DllImport(PluginName)] static extern void ModalPitchBend(nint engine, int value);
            [DllImport(PluginName)] static extern int ModalRender(nint engine, nint output, int frames);

            public override string Name => "modal";
            public override nint Create(int sampleRate, int maxVoices) => ModalCreate(sampleRate);
            public override void Destroy(nint engine) => ModalDestroy(engine);
            public override int Load(nint engine, int[] values, int count) => ModalLoad(engine, values, count);
            public override void SetParam(nint engine, int index, int value) => ModalSetParam(engine, index, value);
            public override void NoteOn(nint engine, int note, int velocity) => ModalNoteOn(engine, note, velocity);
            public override void NoteOff(nint engine, int note) => ModalNoteOff(engine, note);
            public override void Control(nint engine, int controller, int value) => ModalControl(engine, controller, value);
            public override void PitchBend(nint engine, int value) => ModalPitchBend(engine, value);
            public override int Render(nint engine, nint output, int frames) => ModalRender(engine, output, frames);
        }

        private sealed class MacroNative : EngineNative
        {
            [DllImport(PluginName)] static extern nint MacroCreate(int sampleRate, int maxVoices);
            [DllImport(PluginName)] static extern void MacroDestroy(nint engine);
            [DllImport(PluginName)] static extern int MacroLoad(nint engine, int[] values, int count);
            [DllImport(PluginName)] static extern void MacroSetParam(nint engine, int index, int value);
            [DllImport(PluginName)] static extern void MacroNoteOn(nint engine, int note, int velocity);
            [DllImport(PluginName)] static extern void MacroNoteOff(nint engine, int note);
            [DllImport(PluginName)] static extern void MacroControl(nint engine, int controller, int value);
            [DllImport(PluginName)] static extern void MacroPitchBend(nint engine, int value);
            [DllImport(PluginName)] static extern int MacroRender(nint engine, nint output, int frames);

            public override string Name => "macro oscillator";
            public override nint Create(int sampleRate, int maxVoices) => MacroCreate(sampleRate, maxVoices);
            public override void Destroy(nint engine) => MacroDestroy(engine);
            public override int Load(nint engine, int[] values, int count) => MacroLoad(engine, values, count);
            public override void SetParam(nint engine, int index, int value) => MacroSetParam(engine, index, value);
            public override void NoteOn(nint engine, int note, int velocity) => MacroNoteOn(engine, note, velocity);
            public override void NoteOff(nint engine, int note) => MacroNoteOff(engine, note);
            public override void Control(nint engine, int controller, int value) => MacroControl(engine, controller, value);
            public override void PitchBend(nint engine, int value) => MacroPitchBend(engine, value);
            public override int Render(nint engine, nint output, int frames) => MacroRender(engine, output, frames);
        }

        /// <summary>
        /// The only binding that overrides Input, forwarding interleaved float frames to the
        /// engine.
        /// </summary>
        private sealed class ResonatorNative : EngineNative
        {
            [DllImport(PluginName)] static extern nint ResonatorCreate(int sampleRate);
            [DllImport(PluginName)] static extern void ResonatorDestroy(nint engine);
            [DllImport(PluginName)] static extern int ResonatorLoad(nint engine, int[] values, int count);
            [DllImport(PluginName)] static extern void ResonatorSetParam(nint engine, int index, int value);
            [DllImport(PluginName)] static extern void ResonatorNoteOn(nint engine, int note, int velocity);
            [DllImport(PluginName)] static extern void ResonatorNoteOff(nint engine, int note);
            [DllImport(PluginName)] static extern void ResonatorControl(nint engine, int controller, int value);
            [DllImport(PluginName)] static extern void ResonatorPitchBend(nint engine, int value);
            [DllImport(PluginName)] static extern int ResonatorRender(nint engine, nint output, int frames);
            [DllImport(PluginName)] static extern void ResonatorInput(nint engine, nint input, int frames, int channels);

            public override string Name => "resonator";
            public override nint Create(int sampleRate, int maxVoices) => ResonatorCreate(sampleRate);
            public override void Destroy(nint engine) => ResonatorDestroy(engine);
            public override int Load(nint engine, int[] values, int count) => ResonatorLoad(engine, values, count);
            public override void SetParam(nint engine, int index, int value) => ResonatorSetParam(engine, index, value);
            public override void NoteOn(nint engine, int note, int velocity) => ResonatorNoteOn(engine, note, velocity);
            public override void NoteOff(nint engine, int note) => ResonatorNoteOff(engine, note);
            public override void Control(nint engine, int controller, int value) => ResonatorControl(engine, controller, value);
            public override void PitchBend(nint engine, int value) => ResonatorPitchBend(engine, value);
            public override int Render(nint engine, nint output, int frames) => ResonatorRender(engine, output, frames);
            public override void Input(nint engine, nint input, int frames, int channels) => ResonatorInput(engine, input, frames, channels);
        }

        /// Peak amplitudes that count as audible and as silent.
        private const float Audible = 1e-3f;
        /// <summary>
        /// The gap between the two thresholds acts as a hysteresis band: a peak of 0.0005 neither
        /// starts nor ends a receipt.
        /// </summary>
        private const float Silent = 1e-4f;
        /// <summary>
        /// Shared by all instances, so receipt numbers increase across every synth in the process.
        /// </summary>
        private static int _receipts;
        /// <summary>
        /// Delegates handed to BASS are kept in static fields so the garbage collector cannot
        /// reclaim them while native code holds their pointers. Because the callbacks are static,
        /// they find the instance through the user pointer.
        /// </summary>
        private static readonly STREAMPROC Render = OnRender;
        private static readonly DSPPROC Monitor = OnDspData;
        private static readonly SYNCPROC Freed = OnFreed;

        /// <summary>
        /// Working copy of the patch: SetParam updates it, and each CreateStream loads it into the
        /// new engine, so edits survive a stream rebuild.
        /// </summary>
        private readonly int[] _values;
        private readonly int _maxVoices;
        private readonly SynthEngineKind _kind;
        private readonly EngineNative _native;
        private nint _engine = IntPtr.Zero;
        /// <summary>
        /// Allocated per stream in CreateStream and freed only in OnFreed; while it is allocated, a
        /// new stream cannot be created.
        /// </summary>
        private GCHandle _self;
        private readonly Stopwatch _sinceRelease = new Stopwatch();
        private FloatRingBuffer _pcm;
        /// <summary>
        /// 1 while OnDspData is writing into _pcm, else 0.
        /// </summary>
        private int _captureProducer;
        /// <summary>
        /// An int rather than a bool so it can go through Volatile; it is 1 only between a
        /// completed CreateStream and the start of freeing.
        /// </summary>
        private int _active;
        /// <summary>
        /// True once the BASS free sync is attached, meaning OnFreed will run when BASS frees the
        /// stream.
        /// </summary>
        private bool _freeSyncInstalled;
        /// <summary>
        /// Counts presses minus releases, not distinct notes, so pressing the same note twice
        /// counts two.
        /// </summary>
        private int _held;
        private int _receipt;
        private bool _heard;
        private float _gain = 1f;

        /// <summary>
        /// Receives every mono sample block drained by Update, on the thread that calls Update
        /// rather than the audio thread.
        /// </summary>
        public UnityEvent<float[]> OnPcmDataReceived { get; } = new();

        public string SynthId { get; }
        public InstrumentSynthFile SynthFile { get; }

        BassNetFmSynth(string synthId, AudioVideoManager audioVideo, InstrumentSynthFile synthFile,
            SynthEngineKind kind, SynthPatchValues patch, int maxVoices,
            EngineNative native) : base(audioVideo)
        {
            SynthId = synthId;
            SynthFile = synthFile;
            _values = patch.Values.ToArray();
            _maxVoices = maxVoices;
            _kind = kind;
            _native = native;
        }

        /// Downloaded patches must match the declared engine. Missing or wrong
        /// values fail here instead of silently becoming a different instrument.
        public static UniTask<BassNetFmSynth> CreateSynth(
            AudioVideoManager av, string synthId, InstrumentSynthFile synthFile, int maxVoices = 16)
        {
            // Rejects before any native work. An unknown engine kind, or a file the rules do not
            // support, throws the same update message, as does a descriptor kind with no binding
            // below.
            SynthEngineDescriptor descriptor = SynthEngineDescriptor.For(synthFile.EngineKind);
            if (descriptor == null || !SynthRules.Supports(synthFile))
            {
                throw new NotSupportedException("This sound needs the latest Chordzy app: update to use it.");
            }
            EngineNative native;
            switch (descriptor.Kind)
            {
                case SynthEngineKind.Dx7: native = new FmNative(); break;
                case SynthEngineKind.Modal: native = new ModalNative(); break;
                case SynthEngineKind.MacroOscillator: native = new MacroNative(); break;
                case SynthEngineKind.Resonator: native = new ResonatorNative(); break;
                default: throw new NotSupportedException("This sound needs the latest Chordzy app: update to use it.");
            }
            SynthPatchValues raw = synthFile.PatchValues
                ?? throw new InvalidOperationException($"[SYNTH] {synthFile.Id} arrived without its patch");
            // Normalization against the descriptor happens before construction, so the engine's
            // initial load uses normalized values.
            SynthPatchValues patch = SynthPatchValues.Normalize(descriptor, raw);
            // The voice count must lie in 1..descriptor.MaxVoices, so the default of 16 fails for
            // an engine whose descriptor allows fewer.
            if (maxVoices < 1 || maxVoices > descriptor.MaxVoices)
            {
                throw new ArgumentOutOfRangeException(nameof(maxVoices));
            }
            BassNetFmSynth synth = new(synthId, av, synthFile, descriptor.Kind, patch, maxVoices, native);
            // Registration hands the synth to the mixer; the task is already completed because
            // every step here runs synchronously.
            synth.Register();
            return UniTask.FromResult(synth);
        }

        public void SetParam(int index, int value)
        {
            // An out-of-range index is not stored but is still forwarded to a live engine. An
            // in-range value is stored even when no engine exists, and the next CreateStream loads
            // it.
            if (index >= 0 && index < _values.Length) _values[index] = value;
            if (Volatile.Read(ref _active) != 0 && _engine != IntPtr.Zero) _native.SetParam(_engine, index, value);
        }

        /// Feeds interleaved float input to engines that accept it.
        public void Input(nint buffer, int frames, int channels)
        {
            // Engines without an Input override ignore this through the base no-op.
            if (Volatile.Read(ref _active) != 0 && _engine != IntPtr.Zero) _native.Input(_engine, buffer, frames, channels);
        }

        protected override int CreateStream()
        {
            // A previous Free can still have callbacks in flight; do not reuse
            // the same engine or GCHandle until its context is retired.
            if (_self.IsAllocated)
            {
                throw new InvalidOperationException("The previous FM stream is still being freed");
            }
            // Each stream gets a fresh 16384-float ring buffer.
            _pcm = new FloatRingBuffer(16384);
            int rate = AudioVideo.Prefs.SampleRate;
            // The engine runs at the preferences sample rate, the same rate the BASS stream is
            // created with, so engine and stream rates match.
            _engine = _native.Create(rate, _maxVoices);
            if (_engine == IntPtr.Zero)
            {
                throw new SystemException($"[SYNTH] the {_native.Name} engine could not be created");
            }
            _native.Load(_engine, _values, _values.Length);
            // The handle must exist before the stream because its pointer is the user value every
            // callback resolves back to this object.
            _self = GCHandle.Alloc(this);
            // A mono float decode stream produces no output by itself; BASS pulls audio through
            // Render only when the stream is read, for example by a mixer.
            int handle = Bass.BASS_StreamCreate(rate, 1, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_DECODE, Render, GCHandle.ToIntPtr(_self));
            if (handle == 0)
            {
                // Undoes the steps in reverse order, leaving _engine zero and _self free so a
                // retry can pass the IsAllocated check.
                _native.Destroy(_engine);
                _engine = IntPtr.Zero;
                _self.Free();
                throw new SystemException($"Bass.BASS_StreamCreate({rate}, 1, decode|float) error={Bass.BASS_ErrorGetCode()}");
            }
            // StreamId is set before the sync and DSP are attached so the failure paths below can
            // free the BASS stream through FreeStream.
            StreamId = handle;
            if (Bass.BASS_ChannelSetSync(handle, BASSSync.BASS_SYNC_FREE, 0, Freed, GCHandle.ToIntPtr(_self)) == 0)
            {
                // Without the sync, FreeStream's fallback runs OnFreed directly to destroy the
                // engine and free _self.
                FreeStream();
                throw new SystemException("FM stream free notification could not be installed");
            }
            _freeSyncInstalled = true;
            if (Bass.BASS_ChannelSetDSP(handle, Monitor, GCHandle.ToIntPtr(_self), 0) == 0)
            {
                // The sync is installed at this point, so freeing the stream lets BASS call
                // OnFreed for cleanup.
                FreeStream();
                throw new SystemException("FM capture DSP could not be installed");
            }
            // Applies the stored gain, so a gain set before the stream existed takes effect now.
            SetStreamGain(handle, Gain);
            // Raised last, so no note, parameter or capture call reaches the engine before it is
            // loaded and wired.
            Volatile.Write(ref _active, 1);
            ZContexts.Information(Log, "[FM] engine {kind:l} on {target:l} rate={rate} voices={voices}",
                _kind.ToString(), Application.platform.ToString(), rate, _maxVoices);
            return handle;
        }

        /// BASS calls this on its audio callback; bytes per frame are fixed by
        /// the decode/float/mono format.
        [MonoPInvokeCallback(typeof(STREAMPROC))]
        static int OnRender(int handle, nint buffer, int length, nint user)
        {
            // A null target or a cleared engine yields zero bytes, so a stream in teardown renders
            // nothing.
            BassNetFmSynth self = GCHandle.FromIntPtr(user).Target as BassNetFmSynth;
            if (self == null || self._engine == IntPtr.Zero) return 0;
            // Bytes become frames by dividing by 4, so a 4096-byte request asks the engine for
            // 1024 frames. The full length is reported back whatever Render returns.
            self._native.Render(self._engine, buffer, length / sizeof(float));
            return length;
        }

        [MonoPInvokeCallback(typeof(DSPPROC))]
        static void OnDspData(int handle, int channel, nint buffer, int length, nint user)
        {
            BassNetFmSynth self = GCHandle.FromIntPtr(user).Target as BassNetFmSynth;
            // Captures nothing once _active drops, so blocks arriving during teardown stay out of
            // the ring buffer.
            if (self == null || Volatile.Read(ref self._active) == 0 || buffer == IntPtr.Zero || length <= 0) return;
            // Skip this block while another write is still in progress.
            if (Interlocked.CompareExchange(ref self._captureProducer, 1, 0) != 0) return;
            try
            {
                // length is in bytes, so it is divided by 4 to give the float count the ring
                // buffer expects.
                self._pcm.Write(buffer, length / sizeof(float));
            }
            finally
            {
                // Released in finally so a failing write cannot leave capture locked out for every
                // later block.
                Volatile.Write(ref self._captureProducer, 0);
            }
        }

        public override async UniTask Update()
        {
            await base.Update();
            if (Volatile.Read(ref _active) == 0) return;
            // The buffer is read into a local so a concurrent CreateStream that swaps _pcm cannot
            // split this drain across two buffers.
            FloatRingBuffer buffer = _pcm;
            int frames = buffer.AvailableToRead;
            if (frames == 0) return;
            // A new array is made per drain, sized to what was available; it goes to listeners and
            // then to Receipt.
            float[] samples = new float[frames];
            buffer.Read(samples);
            OnPcmDataReceived.Invoke(samples);
            Receipt(samples);
        }

        /// Logs when held notes first become audible and when the sound has
        /// faded to silence after release.
        private void Receipt(float[] pcm)
        {
            float peak = 0;
            // The block's peak is its largest absolute sample, so negative swings count too.
            foreach (float value in pcm) peak = Math.Max(peak, Math.Abs(value));
            // On the first audible block while keys are held, this takes the next global receipt
            // number and logs once. Later loud blocks do nothing until silence resets _heard.
            if (_held > 0 && !_heard && peak > Audible)
            {
                _heard = true;
                _receipt = Interlocked.Increment(ref _receipts);
                ZContexts.Information(Log, "[FM] play {receipt} {kind:l} on {target:l} rate={rate} peak={peak:0.0000}",
                    _receipt, _kind.ToString(), Application.platform.ToString(), AudioVideo.Prefs.SampleRate, peak);
            }
            else if (_held == 0 && _heard && peak < Silent)
            {
                // Silence counts only once every key is released; the time reported runs from the
                // last release or AllSoundOff.
                _heard = false;
                ZContexts.Information(Log, "[FM] silent {receipt} {kind:l} on {target:l} {ms} ms after release",
                    _receipt, _kind.ToString(), Application.platform.ToString(), _sinceRelease.ElapsedMilliseconds);
            }
        }

        public void PressNote(int semitone, int channel = 0, int velocity = 127)
        {
            // Ignored before setup or after teardown, so _held never counts notes the engine did
            // not receive; channel is not used.
            if (Volatile.Read(ref _active) == 0 || _engine == IntPtr.Zero) return;
            _native.NoteOn(_engine, semitone, velocity);
            _held++;
        }

        public void ReleaseNote(int semitone, int channel = 0)
        {
            if (Volatile.Read(ref _active) == 0 || _engine == IntPtr.Zero) return;
            _native.NoteOff(_engine, semitone);
            // _held never goes below zero. With two keys held, the first release leaves 1, and
            // only the second restarts the timer.
            if (_held > 0 && --_held == 0) _sinceRelease.Restart();
        }

        public void BendNote(int val, int channel = 0)
        {
            if (Volatile.Read(ref _active) != 0 && _engine != IntPtr.Zero)
            {
                // MIDI pitch bend is 14-bit with center 8192, so 0..16383 becomes -8192..8191 for
                // the engine, and 8192 means no bend.
                _native.PitchBend(_engine, val - 8192);
            }
        }

        public void AllSoundOff()
        {
            if (Volatile.Read(ref _active) == 0 || _engine == IntPtr.Zero) return;
            // Controller 120 is MIDI All Sound Off. The held count is zeroed and the release timer
            // restarted, so the next silent receipt is timed from here.
            _native.Control(_engine, 120, 0);
            _held = 0;
            _sinceRelease.Restart();
        }

        public float Gain
        {
            get => _gain;
            set
            {
                _gain = value;
                // The value is always stored; it reaches BASS now only if a stream exists, and
                // otherwise CreateStream applies it.
                if (StreamId != 0)
                {
                    SetStreamGain(StreamId, value);
                }
            }
        }

        [MonoPInvokeCallback(typeof(SYNCPROC))]
        static void OnFreed(int handle, int channel, int data, nint user)
        {
            // Runs on the BASS thread when the stream is freed, or directly from FreeStream's
            // fallback. Order matters: _active drops first so other callbacks stop touching the
            // engine, then the engine is destroyed. Next, _self is reset so CreateStream may run
            // again, and the GCHandle is freed last because the user pointer depends on it.
            GCHandle owner = GCHandle.FromIntPtr(user);
            BassNetFmSynth self = owner.Target as BassNetFmSynth;
            if (self != null) Volatile.Write(ref self._active, 0);
            if (self != null && self._engine != IntPtr.Zero)
            {
                self._native.Destroy(self._engine);
                self._engine = IntPtr.Zero;
            }
            if (self != null)
            {
                self._self = default;
                self._freeSyncInstalled = false;
            }
            owner.Free();
        }

        public override void FreeStream()
        {
            Volatile.Write(ref _active, 0);
            // OnFreed frees `_self` itself on the native callback. This
            // fallback only applies when freeing stopped before that happened.
            bool fallbackRelease = !_freeSyncInstalled && _self.IsAllocated;
            // Captured because base.FreeStream zeroes StreamId; OnFreed receives it only as its
            // unused channel argument.
            int handle = StreamId;
            base.FreeStream();
            // The second IsAllocated check skips the fallback if OnFreed already ran during the
            // free.
            if (fallbackRelease && _self.IsAllocated) OnFreed(0, handle, 0, GCHandle.ToIntPtr(_self));
        }

        /// Leave the mixer before the stream is freed.
        public override void Dispose()
        {
            // The mixer may be absent, as Register allows; base.Dispose then frees the stream
            // through FreeStream.
            AudioVideo.Mixer?.RemoveStream(this);
            base.Dispose();
        }
    }
}
