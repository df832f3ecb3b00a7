/*
 * Coordinates the app's audio and video subsystems: the constructor builds the MIDI, instrument,
 * mixer, speaker, microphone and video components, picking the JUCE microphone manager when its
 * bridge is available and the BassNet one otherwise. Startup brings inputs, device managers and
 * synth sound fonts up concurrently, and Ready then loads the prompt and metronome synths and
 * starts a dedicated background thread. Update fans work out to every component and raises a
 * refresh flag about once per second, while the background thread runs timing-sensitive ticks
 * under _deviceLock. Preference changes take the same lock to restart devices, and Dispose clears
 * _isReady, waits for the thread to exit, then releases everything.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Audio.Instruments;
using Audio.Midi;
using Audio.Synths;
using Audio.Video;
using Audio.Video.UnityWebCams;
using Audio.Wave;
using Audio.Wave.BassNet;
using Audio.Wave.BassNet.Speakers;
using Audio.Wave.Juce;
using Audio.Wave.Juce.Microphones;
using Cysharp.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Lib;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Synths;
using Veldetro.Core.Songs;

namespace Audio
{
    public class AudioVideoManager : LogicBase
    {
        private readonly TuneUnity _tuneUnity;

        /// <summary>
        /// Time comes from the native rhythm clock in seconds, not from Unity's frame time.
        /// </summary>
        public double DspTime => _clock.Seconds;
        public bool IsInCall { get; set; }
        private bool HighPriorityMusic => IsInCall;

        public Lib.Users.TuneUnityPrefs Prefs => _tuneUnity.Me.Prefs;
        public Veldetro.Core.Users.TuneUser User => _tuneUnity.Me.CurrentUser;
        public MidiManager Midi { get; private set; }
        public InstrumentManager Instruments { get; private set; }
        
        public IMixer Mixer { get; private set; }
        public IMicrophoneManager Microphones { get; private set; }
        public ISpeakerManager Speakers { get; private set; }
        public IVideoManager Video { get; private set; }
        
        public PromptSynth Prompt { get; private set; }
        public BackingPlayer Backing { get; private set; }
        public MetronomeSynth Metronome { get; private set; }
        private Thread _backgroundThread;
        /// <summary>
        /// Gates the work done by Update and keeps the background loop alive; it is set in Ready
        /// and cleared in Dispose.
        /// </summary>
        private bool _isReady;
        private DateTime _lastRefreshAt = ZEnv.Now;
        private readonly Veldetro.Core.Grading.Exercises.RhythmClock.NativeClock _clock = new Veldetro.Core.Grading.Exercises.RhythmClock.NativeClock();
        /// <summary>
        /// Sleep interval used by a background tick when there is no mixer to supply one; it is
        /// refreshed from the AudioUpdatePeriod preference.
        /// </summary>
        private int _bkThreadSleep;
        private int _lastSleep;
        /// <summary>
        /// Serializes background ticks against the stop/reset/start sequence in OnPreferenceChanged
        /// so devices are never ticked mid-restart.
        /// </summary>
        private readonly object _deviceLock = new object();
        
        public AudioVideoManager(TuneUnity tuneUnity) : base(tuneUnity)
        {
            _tuneUnity = tuneUnity;
            Backing = new BackingPlayer(tuneUnity);
            Midi = new MidiManager(this);
            Instruments = new InstrumentManager(this);
            Mixer = new Audio.Wave.BassNet.Synths.BassNetMixer(this);
            Speakers = new BassNetSpeakerManager(this);
            // Microphone backend choice is fixed at construction; Dispose also stops the JUCE
            // input and output when the bridge is available.
            if (JuceAudioBridge.IsAvailable)
                Microphones = new JuceMicrophoneManager(this);
            else
                Microphones = new Audio.Wave.BassNet.Microphones.BassNetMicrophoneManager(this);
            Video = new UnityVideoManager(this);
            _bkThreadSleep = Prefs.AudioUpdatePeriod;
            // Unsubscribed in Dispose.
            Prefs.OnValueChanged += OnPreferenceChanged;
        }

        private InstrumentSynthesizer PromptSynth => 
            Lib.TuneUnity.Singleton.Me.SynthDefCache.DefaultForInstrumentCategory(InstrumentCategory.Piano);
        
        private InstrumentSynthesizer MetronomeSynth =>
            Lib.TuneUnity.Singleton.Me.SynthDefCache.DefaultForInstrumentCategory(InstrumentCategory.Percussion);

        private async UniTask LoadPromptSynth()
        {
            // Created at most once; repeated calls reuse the existing synth and only log.
            if (Prompt == null)
            {
                var synth = await Synthesizer.CreateSynth(_tuneUnity, "prompt", PromptSynth, 1);
                Prompt = new PromptSynth(synth);
            }
            ZContexts.Debug(Log, "[AV] Prompt Ready");
        }
        
        private async UniTask LoadMetronomeSynth()
        {
            if (Metronome == null)
            {
                var synth = await Synthesizer.CreateSynth(_tuneUnity, "metronome", MetronomeSynth, 1);
                Metronome = new MetronomeSynth(synth);
            }
            ZContexts.Debug(Log, "[AV] Metronome Ready");
        }

        public UniTask<Synthesizer> CreateSynthesizer(Veldetro.Core.Users.Instruments.UserInstrument instrument) =>
            Synthesizer.CreateSynth(_tuneUnity, instrument.Id, 
                instrument.Synthesizer ?? Lib.TuneUnity.Singleton.Me.SynthDefCache.DefaultForInstrumentCategory(instrument.InstrumentCategory), 
                instrument.Gain);
        
        private void OnPreferenceChanged(object sender, string key)
        {
            if (key == "CurrentSpeaker" || key == "SampleRate")
            {
                // The calibration is written to prefs and saved only when NoteOutputConfiguration
                // reports true; the flag tells it whether the speaker, rather than the sample
                // rate, changed.
                if (TimingCalibration.Current.NoteOutputConfiguration(Prefs.SampleRate, key == "CurrentSpeaker"))
                {
                    Lib.BlazorBridge.SetPref("chordzy-timing-calibration", ZJson.SerializeObject(TimingCalibration.Current));
                    Lib.BlazorBridge.SavePrefs();
                }
            }

            if (key == "AudioOutputBufferSize" || key == "AudioInputBufferSize" || key == "AudioUpdatePeriod")
            {
                // Stops the mixer, speakers and microphone, resets the BassNet devices with the
                // new buffer settings, then starts them in reverse order; holding the lock keeps
                // DoBackgroundUpdate from running against half-restarted devices.
                lock (_deviceLock)
                {
                    Mixer?.Stop();
                    Speakers?.CurrentDevice?.Stop();
                    Microphones?.CurrentDevice?.Stop();
                    _bkThreadSleep = Prefs.AudioUpdatePeriod;
                    BassNetDeviceManager.Reset(this);
                    Speakers?.CurrentDevice?.Start();
                    Microphones?.CurrentDevice?.Start();
                    Mixer?.Start();
                }
            }
        }

        private async UniTask WarmSynths()
        {
            await _tuneUnity.Me.SynthDefCache.WaitUntilSynthsLoaded();
            var cache = _tuneUnity.Me.SynthDefCache;
            
            // Gathers the synth files for the prompt, metronome, bass and piano defaults;
            // overlapping sections are still collapsed later by file Id.
            var usedSynthSections = PromptSynth.Sections
                .Union(MetronomeSynth.Sections)
                .Concat(cache.DefaultForInstrumentCategory(InstrumentCategory.Bass).Sections)
                .Concat(cache.DefaultForInstrumentCategory(InstrumentCategory.Piano).Sections)
                .Select(s => s.FindSynthFile());
            // Grouping by file Id and taking the first entry means each sound font file, including
            // the extra one requested by id, is loaded once even when several sections share it.
            await UniTask.WhenAll(usedSynthSections.Concat(new [] { cache.SynthesizerFileById("FluidR3-GM-128-000-Standard") })
                .GroupBy(f => f.Id)
                .Select(g => g.First())
                .ToList()
                .Select(BassNetSoundFont.GetSoundFont));
        }

        public async UniTask Startup()
        {
            ZContexts.Debug(Log, "[AV] STARTUP");
            // Input startup and synth warm-up run concurrently with speaker, mixer and video
            // startup; components that are null are left out.
            var list = new System.Collections.Generic.List<UniTask>
            {
                StartInputs(),
                WarmSynths()
            };
            if (Speakers != null) list.Add(Speakers.Startup());
            if (Mixer != null) list.Add(Mixer.Startup());
            if (Video != null) list.Add(Video.Startup());
            
            await UniTask.WhenAll(list);
            ZContexts.Debug(Log, "[AV] {component} done", GetType().Name);
        }

        private async UniTask StartInputs()
        {
            ZContexts.Debug(Log, "[AV] MIDI");
            await Midi.Startup();
            ZContexts.Debug(Log, "[AV] MIC");
            if (Microphones != null)
                await Microphones.Startup();
            ZContexts.Debug(Log, "[AV] SESH");
            // Instruments are readied only after the session has been restored.
            await UniTask.WaitUntil(() => _tuneUnity.IsSessionRestored);
            
            ZContexts.Debug(Log, "[AV] INST");
            await Instruments.Ready();
        }

        private async UniTask StartSynths()
        {
            _tuneUnity.StartTaskTimer(nameof(StartSynths));
            await LoadPromptSynth();
            await LoadMetronomeSynth();
            _tuneUnity.StopTaskTimer(nameof(StartSynths));
        }
        
        public async ZTask Ready()
        {
            _lastRefreshAt = ZEnv.Now;
            // _isReady is set before the synths load, so Update already fans out meanwhile; a null
            // Prompt or Metronome contributes a completed task.
            _isReady = true;
            ZContexts.Information(Log, "[AV] readying");
            await StartSynths();
            ZContexts.Debug(Log, "[AV] BK Thread");
            // Marked as a background thread so it does not keep the process alive on exit.
            _backgroundThread = new Thread(BackgroundUpdate) { IsBackground = true };
            _backgroundThread.Start();
            ZContexts.Debug(Log, "[AV] Ready");
        }

        public void Update()
        {
            Backing?.Update();
            if (!_isReady) return;
            var elapsed = ZEnv.Now - _lastRefreshAt;
            // Refresh fires once more than one second has passed; with updates 0.4 s apart, the
            // third one (1.2 s) sets it and resets the timer.
            var refresh = elapsed.TotalSeconds > 1;
            var tasks = new[]
            {
                Prompt?.Update() ?? UniTask.CompletedTask,
                Metronome?.Update() ?? UniTask.CompletedTask,
                Midi.Update(),
                Instruments.Update(refresh),
                Mixer?.Update() ?? UniTask.CompletedTask,
                Microphones?.Update(refresh) ?? UniTask.CompletedTask,
                Speakers?.Update(refresh) ?? UniTask.CompletedTask,
                Video?.Update(refresh) ?? UniTask.CompletedTask
            };
            // Not awaited, so Update returns at once and component updates may overlap the next
            // call.
            UniTask.WhenAll(tasks).Forget();
            
            if (refresh) _lastRefreshAt = ZEnv.Now;
        }
        
        // Runs one background tick; returns the number of milliseconds to wait (≤ 0 only yields)
        private int DoBackgroundUpdate(double elapsedMs)
        {
            lock (_deviceLock)
            {
                Midi.BackgroundUpdate(elapsedMs);
                // The mixer's return value decides how long the loop waits before the next tick;
                // without a mixer the configured update period is used.
                _lastSleep = Mixer?.BackgroundUpdate(elapsedMs) ?? _bkThreadSleep;
                Speakers?.BackgroundUpdate(elapsedMs);
                Microphones?.BackgroundUpdate(elapsedMs);
                return _lastSleep; // millis to wait
            }
        }
        
        public bool IsBackgroundRunning { get; private set; }
        
        private void BackgroundUpdate()
        {
            IsBackgroundRunning = true;
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            var prevTicks = Stopwatch.GetTimestamp();
            // Converts Stopwatch ticks to milliseconds; with a frequency of 10,000,000 ticks per
            // second, one tick is 0.0001 ms.
            var msPerTick = 1000.0 / Stopwatch.Frequency;

            const int hwmNoYield = 6;
            var hotLoops = 0;          // how many iterations to only Yield()

            while (_isReady)
            {
                // ---- measure real delta -------------------------------
                var nowTicks = Stopwatch.GetTimestamp();
                var elapsedMs = (nowTicks - prevTicks) * msPerTick;
                prevTicks = nowTicks;

                // after a long pause, stay hot for a few iterations
                if (elapsedMs > 10 /* ms */) hotLoops = hwmNoYield;
                
                var wait = DoBackgroundUpdate(elapsedMs);

                // ---- hot‑window logic ---------------------------------
                if (hotLoops > 0)
                {
                    hotLoops--;
                    Thread.Yield();        // stay responsive for a few µs
                    continue;
                }

                if (wait <= 0)
                {
                    Thread.Yield();        // polite backoff when idle
                    continue;
                }

                // precise sleep for `wait` ms
                var wakeTicks = Stopwatch.GetTimestamp() + (long)(wait / msPerTick);
                if (wait > 1) 
                {
                    Thread.Sleep((int)(wait - 1));
                }
                else 
                {
                    Thread.Sleep(0);
                }

                // busy‑wait the remainder to nail the deadline
                while (Stopwatch.GetTimestamp() < wakeTicks) 
                    Thread.Yield();
            }
            IsBackgroundRunning = false;
        }

        public override void Dispose()
        {
            // Clearing the flag ends the background loop after its current iteration; the thread
            // reports exit through IsBackgroundRunning, which is polled every 100 ms.
            _isReady = false;
            
            Backing?.Dispose();
            Prefs.OnValueChanged -= OnPreferenceChanged;
            if (IsBackgroundRunning) {
                ZContexts.Information(Log, "[APP] waiting for AV background thread...");
                while (IsBackgroundRunning) Thread.Sleep(100);
            }
            
            // Components are disposed only after the background thread has stopped, so no tick can
            // touch them while they are released.
            Midi.Dispose();
            Instruments.Dispose();
            Mixer?.Dispose();
            Microphones?.Dispose();
            Speakers?.Dispose();
            BassNetSoundFont.FreeSoundFont();
            BassNetDeviceManager.Cleanup();
            if (JuceAudioBridge.IsAvailable)
            {
                JuceAudioBridge.StopAudioInput();
                JuceAudioBridge.StopAudioOutput();
            }
            Veldetro.Midi.Synth.SynthManager.Cleanup();
            base.Dispose();
        }
    }
}
