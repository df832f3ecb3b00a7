/*
 * Renders one SoundFont preset in software into a mono float decode stream that the mixer pulls.
 * CreateSynth parses each bank file once, picks the preset and converts its zones' samples ahead
 * of time. PressNote and ReleaseNote add voices or mark them released under the voice lock.
 * Render, called by BASS, fires scheduled beats at exact frames and steps every voice's envelope
 * and sample position per frame. It copies the finished block to the output, to a ring buffer and
 * to any excited resonators. Update then drains that ring buffer on the caller's thread and raises
 * OnPcmDataReceived with the samples.
 */
namespace Audio.Wave.BassNet.Synths
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using Veldetro.Core.Synths;
    using Veldetro.Core.Synths.Sf2;
    using Veldetro.Midi.Synth;
    using Un4seen.Bass;
    using UnityEngine.Events;

    /// <summary>
    /// Plays one SoundFont preset into a mono decoding stream: each pressed note starts a voice
    /// per matching zone, pitched from the zone's root key, looped as the zone says and shaped by
    /// its volume envelope.
    /// </summary>
    public class BassNetSynth : BassNetStream, IMidiSynthDevice
    {
        /// <summary>The note a scheduled beat plays: the General MIDI low wood block.</summary>
        public const int BeatNote = 77;
        private const int MaxVoices = 64;
        /// <summary>
        /// Length in seconds of each scheduled beat before it is released.
        /// </summary>
        private const double BeatSeconds = 0.1;

        private sealed class Voice
        {
            public int Note;
            public float[] Pcm;
            public int LoopStart, LoopEnd, LoopMode;
            public double Position, Step, Gain;
            public double Delay, Attack, Hold, Decay, Sustain, Release;
            /// <summary>
            /// Time counts seconds since the press. ReleaseTime stays -1 until the voice is
            /// released, and then Level is frozen into ReleaseLevel.
            /// </summary>
            public double Time, Level, ReleaseLevel, ReleaseTime = -1;
            public bool Done;
        }

        /// <summary>
        /// Banks are shared by all synths and keyed by file path, so a file is parsed only once.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Sf2File> Banks = new();
        /// <summary>
        /// Converted samples are cached per bank and sample range; the weak key lets the cache go
        /// with its bank.
        /// </summary>
        private static readonly ConditionalWeakTable<Sf2File, Dictionary<(uint, uint), float[]>> SampleCache = new();

        private readonly Sf2File _bank;
        private readonly Sf2Preset _preset;
        private readonly List<Voice> _voices = new();
        private readonly List<(long Frame, bool On)> _beats = new();
        private readonly object _lock = new();
        private readonly STREAMPROC _proc;
        private FloatRingBuffer _pcm = new(1 << 16);
        private float[] _scratch = Array.Empty<float>();
        private double _bend = 1;
        private float _gain = 1f;
        private int _rate;
        /// <summary>
        /// Frames rendered so far; scheduled beats are placed on this count.
        /// </summary>
        private long _frames;

        public UnityEvent<float[]> OnPcmDataReceived { get; } = new();
        public string SynthId { get; }
        public InstrumentSynthFile SynthFile { get; }
        public BassNetFmSynth[] Excites { get; set; } = Array.Empty<BassNetFmSynth>();

        private BassNetSynth(AudioVideoManager audioVideo, string synthId, InstrumentSynthFile synthFile, Sf2File bank, Sf2Preset preset) : base(audioVideo)
        {
            SynthId = synthId;
            SynthFile = synthFile;
            _bank = bank;
            _preset = preset;
            _proc = Render;
        }

        public static async UniTask<BassNetSynth> CreateSynth(AudioVideoManager audioVideo, string synthId, InstrumentSynthFile synthFile)
        {
            var font = await BassNetSoundFont.GetSoundFont(synthFile);
            var map = font.FontsEx.First();
            var bank = Banks.GetOrAdd(font.SoundFontFp, fp => Sf2File.Read(File.OpenRead(fp)));
            // A negative preset number is taken as 0.
            var presetNumber = map.spreset < 0 ? 0 : map.spreset;
            // Falls back from the exact bank and preset to any preset in that bank, then to the
            // file's first preset; a file with no presets throws.
            var preset = bank.Presets.FirstOrDefault(p => p.Bank == map.sbank && p.Preset == presetNumber)
                         ?? bank.Presets.FirstOrDefault(p => p.Bank == map.sbank)
                         ?? bank.Presets.FirstOrDefault()
                         ?? throw new SystemException($"[SF] {font.SoundFontFp} has no presets");
            var synth = new BassNetSynth(audioVideo, synthId, synthFile, bank, preset);
            // Every zone's samples are converted now, so the first press does no conversion.
            lock (bank)
                foreach (var zone in preset.Zones)
                    synth.Samples(zone);
            ZContexts.Debug(synth.Log, "[SF] {id} plays {preset} ({bank}/{number}, {zones} zones)", synthId, preset.Name, preset.Bank, preset.Preset, preset.Zones.Count);
            synth.Register();
            return synth;
        }

        private float[] Samples(Sf2Zone zone)
        {
            var cache = SampleCache.GetOrCreateValue(_bank);
            lock (cache)
            {
                if (cache.TryGetValue((zone.SampleStart, zone.SampleEnd), out var pcm)) return pcm;
                var raw = zone.Samples ?? zone.ReadSamples?.Invoke() ?? _bank.ReadSample(zone);
                pcm = new float[raw.Length];
                // 16-bit samples are scaled to the range -1 to 1 by dividing by 32768.
                for (var i = 0; i < raw.Length; i++) pcm[i] = raw[i] / 32768f;
                return cache[(zone.SampleStart, zone.SampleEnd)] = pcm;
            }
        }

        /// <summary>
        /// SoundFont timecents to seconds: 0 gives 1 s, -1200 gives 0.5 s, and -12000 or lower
        /// gives 0.
        /// </summary>
        private static double Seconds(int timecents) => timecents <= -12000 ? 0 : Math.Pow(2, timecents / 1200.0);

        protected override int CreateStream()
        {
            _rate = AudioVideo.Prefs.SampleRate;
            // A recreated stream gets a fresh ring buffer and the stored gain.
            _pcm = new FloatRingBuffer(1 << 16);
            var handle = Bass.BASS_StreamCreate(_rate, 1, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_DECODE, _proc, IntPtr.Zero);
            if (handle != 0) SetStreamGain(handle, Gain);
            return handle;
        }

        public float Gain
        {
            get => _gain;
            set
            {
                _gain = value;
                // Without a stream the value is only stored, and CreateStream applies it later.
                if (StreamId != 0) SetStreamGain(StreamId, value);
            }
        }

        public void PressNote(int semitone, int channel = 0, int velocity = 127)
        {
            // A velocity of 0 counts as a note-off.
            if (velocity <= 0)
            {
                ReleaseNote(semitone, channel);
                return;
            }
            var rate = _rate > 0 ? _rate : AudioVideo.Prefs.SampleRate;
            // Only zones whose key range and velocity range hold the note sound, and each matching
            // zone adds its own voice.
            var zones = _preset.Zones.Where(z => z.KeyLow <= semitone && semitone <= z.KeyHigh && z.VelocityLow <= velocity && velocity <= z.VelocityHigh).ToList();
            lock (_lock)
            {
                // Voices already on the same note are released first, so a repeated note fades the
                // earlier sound instead of cutting it off.
                ReleaseVoices(semitone);
                foreach (var zone in zones)
                {
                    float[] pcm;
                    lock (_bank) pcm = Samples(zone);
                    // Pitch offset in cents: note 62 on a zone rooted at 60 with no tuning gives
                    // 200 cents.
                    var cents = (semitone - zone.RootKey) * 100.0 + zone.CoarseTune * 100.0 + zone.FineTune + zone.PitchCorrection;
                    // At 64 voices the oldest one is dropped outright to make room.
                    if (_voices.Count >= MaxVoices) _voices.RemoveAt(0);
                    // Loop points are made relative to the zone's sample start, where the cached
                    // array begins. A 44100 Hz sample played at 48000 Hz and raised 200 cents
                    // advances 0.919 × 1.122 ≈ 1.031 samples per frame. Attenuation is in
                    // centibels and velocity is squared, so velocity 64 gives a gain of about
                    // 0.25. Sustain is clamped to 0–1440 cB, and Release is at least 10 ms.
                    _voices.Add(new Voice
                    {
                        Note = semitone,
                        Pcm = pcm,
                        LoopMode = zone.LoopMode,
                        LoopStart = (int)(zone.LoopStart - zone.SampleStart),
                        LoopEnd = (int)(zone.LoopEnd - zone.SampleStart),
                        Step = zone.SampleRate / (double)rate * Math.Pow(2, cents / 1200.0),
                        Gain = Math.Pow(10, -zone.Attenuation / 200.0) * (velocity / 127.0) * (velocity / 127.0),
                        Delay = Seconds(zone.Delay),
                        Attack = Seconds(zone.Attack),
                        Hold = Seconds(zone.Hold),
                        Decay = Seconds(zone.Decay),
                        Sustain = Math.Pow(10, -Math.Clamp(zone.Sustain, 0, 1440) / 200.0),
                        Release = Math.Max(0.01, Seconds(zone.Release))
                    });
                }
            }
        }

        public void ReleaseNote(int semitone, int channel = 0)
        {
            lock (_lock) ReleaseVoices(semitone);
        }

        private void ReleaseVoices(int semitone)
        {
            foreach (var voice in _voices)
                if (voice.Note == semitone && voice.ReleaseTime < 0)
                {
                    // A voice that was already released keeps its first release point.
                    voice.ReleaseTime = voice.Time;
                    voice.ReleaseLevel = voice.Level;
                }
        }

        public void BendNote(int val, int channel = 0)
        {
            // Pitch bend is a 14-bit value centred on 8192, with a range of two semitones each
            // way: 16383 gives about 2^(2/12) ≈ 1.122. The ratio scales the step of every voice.
            lock (_lock) _bend = Math.Pow(2, 2.0 * (Math.Clamp(val, 0, 16383) - 8192) / 8192.0 / 12.0);
        }

        /// <summary>Schedules a beat note at each offset (seconds) from delaySec after the current render position.</summary>
        public void ScheduleBeats(double delaySec, IReadOnlyList<double> offsets)
        {
            var rate = _rate > 0 ? _rate : AudioVideo.Prefs.SampleRate;
            lock (_lock)
            {
                foreach (var offset in offsets)
                {
                    // At 48000 Hz, a delay of 0.5 s and an offset of 0.25 s put the press 36000
                    // frames past the current count, and its release 4800 frames after that.
                    var start = _frames + (long)Math.Round((delaySec + offset) * rate);
                    _beats.Add((start, true));
                    _beats.Add((start + (long)(BeatSeconds * rate), false));
                }
                // Events are sorted by frame so Render can take them from the front.
                _beats.Sort((a, b) => a.Frame.CompareTo(b.Frame));
            }
        }

        public void CancelScheduledBeats()
        {
            lock (_lock) _beats.Clear();
        }

        private double Envelope(Voice v, double dt)
        {
            var t = v.Time;
            double level;
            // Silent during delay, rising linearly over attack, full over hold, then falling
            // exponentially from 1 to the sustain level over decay; with no decay the level jumps
            // straight to sustain.
            if (t < v.Delay) level = 0;
            else if (t < v.Delay + v.Attack) level = (t - v.Delay) / v.Attack;
            else if (t < v.Delay + v.Attack + v.Hold) level = 1;
            else if (v.Decay > 0 && t < v.Delay + v.Attack + v.Hold + v.Decay)
                level = Math.Pow(v.Sustain, (t - v.Delay - v.Attack - v.Hold) / v.Decay);
            else level = v.Sustain;
            if (v.ReleaseTime >= 0)
            {
                var since = t - v.ReleaseTime;
                // After release the level falls from where it was by a factor of 0.001 every
                // Release seconds, never going above the unreleased curve. Once it drops below
                // 1e-4 the voice is finished.
                level = Math.Min(level, v.ReleaseLevel * Math.Pow(0.001, since / v.Release));
                if (level < 1e-4) v.Done = true;
            }
            v.Level = level;
            return level;
        }

        private int Render(int handle, IntPtr buffer, int length, IntPtr user)
        {
            // Each mono float frame takes 4 bytes.
            var frames = length / sizeof(float);
            if (_scratch.Length < frames) _scratch = new float[frames];
            var output = _scratch;
            Array.Clear(output, 0, frames);
            lock (_lock)
            {
                var dt = 1.0 / Math.Max(1, _rate);
                for (var i = 0; i < frames; i++)
                {
                    // Beat events due by this frame are applied before the frame is rendered, so
                    // each beat lands on its exact frame.
                    while (_beats.Count > 0 && _beats[0].Frame <= _frames + i)
                    {
                        var beat = _beats[0];
                        _beats.RemoveAt(0);
                        // PressNote takes the lock again, and this thread already holds it; C#
                        // locks are reentrant.
                        if (beat.On) PressNote(BeatNote, 9, 100);
                        else ReleaseVoices(BeatNote);
                    }
                    double sum = 0;
                    foreach (var v in _voices)
                    {
                        if (v.Done) continue;
                        var env = Envelope(v, dt);
                        var at = (int)v.Position;
                        // Loop mode 1 loops all the time, and mode 3 loops only until release,
                        // then plays on to the end of the sample. A loop counts only when its end
                        // lies after its start.
                        var looping = (v.LoopMode == 1 || (v.LoopMode == 3 && v.ReleaseTime < 0)) && v.LoopEnd > v.LoopStart;
                        // At the loop end, interpolation reads the loop start as the next sample.
                        var next = looping && at + 1 >= v.LoopEnd ? v.LoopStart : at + 1;
                        // A voice that runs past the end of its samples is finished.
                        if (at >= v.Pcm.Length || next >= v.Pcm.Length)
                        {
                            v.Done = true;
                            continue;
                        }
                        var frac = v.Position - at;
                        sum += (v.Pcm[at] + (v.Pcm[next] - v.Pcm[at]) * frac) * env * v.Gain;
                        v.Position += v.Step * _bend;
                        if (looping && v.Position >= v.LoopEnd)
                            v.Position -= v.LoopEnd - v.LoopStart;
                        v.Time += dt;
                    }
                    output[i] = (float)Math.Clamp(sum, -1, 1);
                }
                // Finished voices are removed once per block, after the list has been walked.
                _voices.RemoveAll(v => v.Done);
                _frames += frames;
            }
            Marshal.Copy(output, 0, buffer, frames);
            // The copy kept for Update holds only what fits; the rest of the block is dropped from
            // it.
            _pcm.Write(buffer, Math.Min(frames, _pcm.AvailableToWrite));
            // Each resonator gets the same mono block.
            foreach (var resonance in Excites)
                resonance.Input(buffer, frames, 1);
            return frames * sizeof(float);
        }

        public override async UniTask Update()
        {
            await base.Update();
            // The buffer is read into a local first because CreateStream may replace it.
            var buffer = _pcm;
            var count = buffer.AvailableToRead;
            if (count == 0) return;
            var samples = new float[count];
            buffer.Read(samples);
            OnPcmDataReceived.Invoke(samples);
        }

        public override void Dispose()
        {
            // The synth leaves the mixer's list before base disposal runs.
            AudioVideo.Mixer?.RemoveStream(this);
            base.Dispose();
        }
    }
}
