using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Veldetro.Core.Synths;
using Veldetro.Core.Sounds.Backing;

namespace Audio.Synths
{
    /// <summary>
    /// Sounds a backing band: one synthesizer per voice of the plan, loaded by Prepare, and each due
    /// hit held for its length.
    /// </summary>
    public class BackingPlayer : LogicBase
    {
        public const string DrumKitId = "FluidR3-GM-128-000-Standard";
        private readonly TuneUnity _tune;
        private readonly Dictionary<BackingVoice, (Synthesizer Synth, TimedNotes Notes)> _voices = new();
        private CancellationTokenSource _playing = new();
        private BackingPlan _plan;

        public BackingPlayer(TuneUnity tune) : base(tune)
        {
            _tune = tune;
        }

        public async UniTask Prepare(BackingPlan plan)
        {
            if (ReferenceEquals(plan, _plan)) return;
            _plan = plan;
            Unload();
            foreach (var voice in plan.Voices)
            {
                var def = SynthFor(plan.Settings, voice);
                var synth = await Synthesizer.CreateSynth(_tune, $"backing-{voice.Role}-{_voices.Count}", def);
                if (!ReferenceEquals(plan, _plan))
                {
                    synth.Dispose();
                    return;
                }
                synth.Gain = (float)plan.Settings.Normalized().Volume;
                _voices[voice] = (synth, new TimedNotes(synth));
            }
            ZContexts.Debug(Log, "[BACKING] prepared {count} voices: {roles}", _voices.Count, plan.Roles);
        }

        /// <summary>
        /// The synth the settings chose for the voice's role, else the standard drum kit for drums
        /// and the category's default for the others.
        /// </summary>
        private InstrumentSynthesizer SynthFor(BackingSettings settings, BackingVoice voice)
        {
            var cache = _tune.Me.SynthDefCache;
            var id = voice.Role == BackingRole.Bass ? settings.BassSynthId
                : voice.Role == BackingRole.Drums ? settings.DrumKitId ?? DrumKitId
                : settings.KeysSynthId;
            return cache.MySynths.Concat(cache.PublicSynthesizers).FirstOrDefault(s => s.Id == id)
                   ?? cache.DefaultForInstrumentCategory(voice.Category);
        }

        /// <summary>Starts the hits that are due; a hit whose voice is not loaded yet is skipped.</summary>
        public void Play(IReadOnlyList<BackingHit> due, double now)
        {
            foreach (var hit in due)
                if (_voices.TryGetValue(hit.Voice, out var voice))
                    voice.Notes.Play(hit.Semitone, TimeSpan.FromSeconds(hit.Duration), hit.Velocity, _playing.Token).Forget();
        }

        public void ReleaseAll()
        {
            _playing.Cancel();
            _playing = new CancellationTokenSource();
            foreach (var voice in _voices.Values) voice.Notes.ReleaseAll();
        }

        public void Update()
        {
            foreach (var voice in _voices.Values) voice.Notes.Update().Forget();
        }

        private void Unload()
        {
            ReleaseAll();
            foreach (var voice in _voices.Values) voice.Synth.Dispose();
            _voices.Clear();
        }

        public override void Dispose()
        {
            Unload();
            base.Dispose();
        }
    }
}
