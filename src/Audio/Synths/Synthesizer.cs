using Cysharp.Threading.Tasks;
using Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Synths;
using Veldetro.Midi;
using Veldetro.Midi.Output;
using Veldetro.Midi.Synth;
using UnityEngine.Events;

namespace Audio.Synths
{
    /// <summary>
    /// Layers up to four synth sections behind one note interface; either an external MIDI output
    /// takes every note or the internal devices do, never both.
    /// </summary>
    public class Synthesizer : IZ.Core.Data.TransientObject
    {
        public InstrumentSynthesizer SynthDef { get; }

        public enum NoteRoute
        {
            NoRoute = 0,
            ExternalMidi = 1,
            InternalSynth = 2,
        }

        private float _gain;
        /// <summary>
        /// Index-aligned with _sections: device i plays section i, so both lists must keep the same
        /// order and length.
        /// </summary>
        private readonly List<IMidiSynthDevice> _synthesizers;
        private readonly List<InstrumentSynthSection> _sections;

        /// "is held" = any sounding copy of the note is still down. Nothing is
        /// released until every held note is gone - that way two notes that play
        /// the same body pitch only stop sounding when the last one is let go,
        /// and the continuous layer is released alongside the hit that started it.
        private readonly Dictionary<int, List<(int Section, int Note)>> _held
            = new();

        public float Gain
        {
            get => _gain;
            set
            {
                _gain = value;
                // Each device's gain is the master gain scaled by its section's linear gain, e.g.
                // 0.5 master and 0.8 section give 0.4.
                for (var i = 0; i < _synthesizers.Count; i++)
                    _synthesizers[i].Gain = value * _sections[i].LinearGain;
            }
        }

        public const int MinPressMilliseconds = 20;

        public UnityEvent<float[]> OnPcmDataReceived { get; } = new();

        /// Parts are decided once: the synths, their order and the excitation
        /// between them are properties of the loaded synth, not of each note.
        private readonly List<(SynthEngineKind KitOwner, IReadOnlyList<int> Members)> _parts;

        /// <summary>
        /// Private so that devices are only built through CreateSynth, which checks the section
        /// count and disposes partly built devices on failure.
        /// </summary>
        private Synthesizer(InstrumentSynthesizer synthDef, List<InstrumentSynthSection> sections,
            List<IMidiSynthDevice> devices, float gain) : base(null)
        {
            SynthDef = synthDef;
            _sections = sections;
            _synthesizers = devices;
            // The parts are computed from the files once; SetEngineParam changes only parameters,
            // so the grouping stays valid for the synth's lifetime.
            _parts = SynthExcitation.Parts(sections.Select(s => s.FindSynthFile()).ToList());
            foreach (var device in devices)
                device.OnPcmDataReceived.AddListener(ForwardPcmData);
            Gain = gain;
        }

        private void ForwardPcmData(float[] data) => OnPcmDataReceived.Invoke(data);

        public override void Dispose()
        {
            // Dispose the drums that excite a resonance before the other synths.
            foreach (var device in _synthesizers.ToList().OrderBy(d => d is Audio.Wave.BassNet.Synths.BassNetSynth { Excites: { Length: > 0 } } ? 0 : 1).ToList())
            {
                // The listener is removed before disposal so a disposed device cannot forward PCM
                // data into this synth's event.
                device.OnPcmDataReceived.RemoveListener(ForwardPcmData);
                (device as IDisposable)?.Dispose();
            }
            // Cleared without sending releases; disposing the devices is what silences them.
            _held.Clear();
            base.Dispose();
        }

        public void PressNote(int semitone, int channel = 0, int velocity = 127)
            => PressNoteWithReceipt(semitone, channel, velocity);

        /// <summary>
        /// Start a note on every part it belongs to. A resonance is performed, so
        /// it starts with the hit rather than waiting for the continuous layer to
        /// notice. Exactly one part answers - on a kit the drum, on anything else
        /// the instrument - so the choice between them is recorded in
        /// <see cref="SynthExcitation"/> and nowhere else.
        /// </summary>
        public NoteRoute PressNoteWithReceipt(
            int semitone,
            int channel = 0,
            int velocity = 127)
        {
            var external = TuneUnity.Singleton.AudioVideo.Midi.ExternalOutput;
            // When an external output exists the internal synths are skipped entirely and nothing
            // is recorded in _held, so a later release also goes only to the external output.
            if (external != null)
            {
                external.Send(MidiOutRouting.NoteOn(
                    semitone,
                    MidiOutRouting.ChannelFor(SynthDef.InstrumentCategory),
                    velocity));
                return NoteRoute.ExternalMidi;
            }

            var route = SynthRules.Route(_sections, semitone, velocity);
            // A pitch the sections do not cover sounds nowhere and leaves any earlier hold of it
            // untouched.
            if (route == null)
                return NoteRoute.NoRoute;

            // Re-pressing a held semitone first releases its old targets, so a repeat press never
            // leaves an orphaned sounding note.
            ReleaseInternal(semitone, channel);
            var targets = SynthExcitation.NoteTargets(_parts, route.Value.File)
                                          .Select(i => (Section: i, Note: route.Value.Key))
                                          .ToList();
            // Stored before the devices are pressed so that ReleaseInternal on another semitone
            // sees these targets as still held.
            _held[semitone] = targets;
            foreach (var (section, note) in targets)
                _synthesizers[section].PressNote(note, channel, velocity);
            return NoteRoute.InternalSynth;
        }

        public void ReleaseNote(int semitone, int channel = 0)
            => ReleaseNoteWithReceipt(semitone, channel);

        public NoteRoute ReleaseNoteWithReceipt(int semitone, int channel = 0)
        {
            var external = TuneUnity.Singleton.AudioVideo.Midi.ExternalOutput;
            if (external != null)
            {
                external.Send(MidiOutRouting.NoteOff(
                    semitone,
                    MidiOutRouting.ChannelFor(SynthDef.InstrumentCategory)));
                return NoteRoute.ExternalMidi;
            }

            return ReleaseInternal(semitone, channel)
                ? NoteRoute.InternalSynth
                : NoteRoute.NoRoute;
        }

        private bool ReleaseInternal(int semitone, int channel)
        {
            // A release without a matching press, or a second release, returns false and sends
            // nothing.
            if (!_held.TryGetValue(semitone, out var notes))
                return false;
            // Removed before the check below, so the shared-target test only looks at the other
            // held semitones.
            _held.Remove(semitone);
            foreach (var target in notes)
            {
                // A body note several notes share stays sounding until its last
                // note comes up, so no note releases another's sound.
                if (_held.Values.Any(held => held.Contains(target)))
                    continue;
                _synthesizers[target.Section].ReleaseNote(target.Note, channel);
            }
            return true;
        }

        public void BendNote(int val, int channel = 0)
        {
            var external = TuneUnity.Singleton.AudioVideo.Midi.ExternalOutput;
            if (external != null)
            {
                external.Send(MidiOutRouting.Bend(
                    val,
                    MidiOutRouting.ChannelFor(SynthDef.InstrumentCategory)));
                return;
            }

            // Bend goes to every device, since no record links it to a particular note.
            foreach (var synthesizer
                     in _synthesizers)
                synthesizer.BendNote(
                    val,
                    channel);
        }

        public bool ScheduleNote(int semitone, double playhead, double delay,
            double duration, int velocity)
        {
            // Scheduling only works in the browser engine; with external MIDI or a native device
            // it returns false so the caller can play the note another way.
            if (TuneUnity.Singleton.AudioVideo.Midi.ExternalOutput != null) return false;
            var route = SynthRules.Route(_sections, semitone, velocity);
            return route is { } r
                && _synthesizers[r.File] is WebGLSynthDevice webGl
                && webGl.ScheduleNote(r.Key, playhead, delay, duration, velocity);
        }

        public void CancelScheduledNotes()
        {
            foreach (var s in _synthesizers)
                if (s is WebGLSynthDevice webGl)
                    webGl.CancelScheduled();
        }

        /// <summary>Schedule the metronome clicks at the given offsets from a
        /// DSP start time.</summary>
        public void ScheduleBeats(double dspStart, IReadOnlyList<double> offsets)
        {
            // Every device must be a native soundfont synth; the check throws on the first other
            // device, after earlier devices may already have been scheduled.
            foreach (var synthesizer in _synthesizers)
            {
                if (synthesizer is not Audio.Wave.BassNet.Synths.BassNetSynth bass)
                    throw new InvalidOperationException(
                        "Timed metronome audio is unavailable");
                bass.ScheduleBeats(
                    // DSP positions are the playback timebase; the delay is never
                    // negative.
                    Math.Max(0.0, dspStart - TuneUnity.Singleton.AudioVideo.DspTime),
                    offsets);
            }
        }

        public void CancelScheduledBeats()
        {
            foreach (var synthesizer in _synthesizers)
                if (synthesizer is Audio.Wave.BassNet.Synths.BassNetSynth bass)
                    bass.CancelScheduledBeats();
        }

        /// <summary>
        /// Build one wave synth of a description-described engine. An engine
        /// this build cannot make refuses the whole instrument instead of
        /// quietly leaving that part silent.
        /// </summary>
        private static async UniTask<IMidiSynthDevice> CreateSynthesizer(
            TuneUnity tu, string synthId, InstrumentSynthFile synthFile, int maxVoices)
        {
            if (!SynthRules.Supports(synthFile))
                throw new NotSupportedException(
                    "This sound needs the latest Calrotec app: update to use it.");

            // Soundfont files go to the sample player and every other engine to the FM synth, with
            // the voice budget given to the latter only.
            return SynthRules.EngineOf(synthFile) == SynthEngineKind.SoundFont
                ? await Audio.Wave.BassNet.Synths.BassNetSynth.CreateSynth(tu.AudioVideo, synthId, synthFile)
                : await Audio.Wave.BassNet.Synths.BassNetFmSynth.CreateSynth(tu.AudioVideo, synthId, synthFile, maxVoices);
        }

        public static async UniTask<Synthesizer> CreateSynth(
            TuneUnity tu, string synthId, InstrumentSynthesizer synthDef, float gain = 1f)
        {
            var sections = SynthRules.Ordered(synthDef);
            // One to four sections are accepted; zero or more than four is rejected before any
            // device is created.
            if (sections.Count is < 1 or > 4)
                throw new ArgumentException(
                    $"Synth {synthDef.Id} has {sections.Count} sections");
            var devices = new List<IMidiSynthDevice>();
            var files = sections.Select(s => s.FindSynthFile()).ToList();
            // Budgets are computed from all engine kinds together, so they are indexed the same as
            // sections and files.
            var budgets = SynthRules.VoiceBudgets(
                files.Select(SynthRules.EngineOf).ToList());
            try
            {
                // Each device gets its own id suffixed with its section index, e.g. "piano0",
                // "piano1".
                for (var i = 0; i < sections.Count; i++)
                    devices.Add(await CreateSynthesizer(
                        tu, $"{synthId}{i}", files[i], budgets[i]));
            }
            catch
            {
                // Only the devices built so far are disposed; the exception is rethrown unchanged.
                foreach (var device in devices) device.Dispose();
                throw;
            }
            var synthesizer = new Synthesizer(synthDef, sections, devices, gain);
            // Runs after construction, so an excitation link can only join devices that were all
            // created successfully.
            synthesizer.ConnectExcitation(synthId, files);
            return synthesizer;
        }

        /// <summary>
        /// Wire each resonance to the layer that really excites it, per
        /// <see cref="SynthExcitation"/>: the drum's audio becomes the
        /// resonance's excitation, so the sound only exists where the real thing
        /// has sound.
        /// </summary>
        private void ConnectExcitation(string synthId,
                                       IReadOnlyList<InstrumentSynthFile> files)
        {
            for (var i = 0; i < _synthesizers.Count; i++)
            {
                var source = SynthExcitation.Source(files, i);
                // A negative source means the section has no exciting layer.
                if (source < 0)
                    continue;
                // Only a native soundfont drum can excite a native FM resonance; any other pairing
                // is left unwired.
                if (_synthesizers[source] is not Audio.Wave.BassNet.Synths.BassNetSynth drum
                    || _synthesizers[i] is not Audio.Wave.BassNet.Synths.BassNetFmSynth resonance)
                    continue;
                // Appends rather than replaces, so one drum can excite several resonances.
                drum.Excites = drum.Excites.Concat(new[] { resonance }).ToArray();
            }
        }

        /// <summary>
        /// Set one engine control on every section that uses the given synth
        /// file, whether the engine runs natively or in the browser.
        /// </summary>
        public void SetEngineParam(string fileId, int index, int value)
        {
            for (var i = 0; i < _synthesizers.Count; i++)
            {
                // Matched by file id, so every section sharing that file receives the same value.
                if (_sections[i].SynthFileId != fileId)
                    continue;
                if (_synthesizers[i] is Audio.Wave.BassNet.Synths.BassNetFmSynth resonator)
                    resonator.SetParam(index, value);
                if (_synthesizers[i] is WebGLEngineSynthDevice web)
                    web.SetParam(index, value);
            }
        }
    }
}
