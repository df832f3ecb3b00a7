/*
 * Starts, retries, updates and disposes MIDI input and output as one unit for the audio-video
 * manager. The input and output managers are created lazily on first access through Input or
 * Output, and are torn down and nulled by Dispose. Startup and Retry share the _isStarting flag,
 * so a caller arriving during a run waits for that run to end instead of starting a second one.
 * Members that go through _output? or _input? do nothing when that side has not been created yet.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Audio.Midi.Input;
using Audio.Midi.Output;
using IZ.Core.Data;

namespace Audio.Midi
{
    public class MidiManager : LogicBase
    {
        public readonly AudioVideoManager AudioVideo;
        private MidiInputManager _input;
        private MidiOutputManager _output;
        /// <summary>
        /// Set for the whole of a Startup or Retry run and cleared in finally, so it is cleared
        /// even when startup throws.
        /// </summary>
        private bool _isStarting;

        /// <summary>
        /// Lazily created; after Dispose the next access builds a fresh instance.
        /// </summary>
        public MidiInputManager Input => _input ??= new(this);
        public MidiOutputManager Output => _output ??= new(this);

        /// <summary>
        /// Null unless an output has already been created and reports itself as external.
        /// </summary>
        public MidiOutputManager ExternalOutput
            => _output is { IsExternal: true } ? _output : null;

        public KeyLightOutput KeyLights => _output?.Lights;

        public void ResetOutput() => _output?.Reset();

        public UniTask RefreshOutput()
            => _output?.Refresh() ?? UniTask.CompletedTask;

        public void ReapplyOutputPreferences() => _output?.ReapplyPreferences();

        public bool IsStarted { get; private set; }

        public bool IsAvailable => _input?.IsAvailable ?? false;

        public MidiManager(AudioVideoManager audioVideo)
            : base(audioVideo.Context)
        {
            AudioVideo = audioVideo;
        }

        /// <summary>
        /// Returns at once if an earlier run succeeded; on failure IsStarted stays false, so a
        /// later call tries again.
        /// </summary>
        public async UniTask Startup()
        {
            if (IsStarted)
                return;

            if (_isStarting)
            {
                // A concurrent caller waits, polling once per Update, and then returns without
                // checking whether that run succeeded.
                await UniTask.WaitUntil(() => !_isStarting, PlayerLoopTiming.Update);
                return;
            }

            TuneUnity.Singleton.StartTaskTimer(GetType().Name);

            _isStarting = true;
            ZContexts.Debug(Log, "[MIDI] starting up...");

            try
            {
                // Input and output start concurrently, and either one failing sends control to the
                // catch block.
                await UniTask.WhenAll(
                    Input.Startup(),
                    Output.Startup());

                IsStarted = true;
                ZContexts.Debug(Log, "[MIDI] ready.");
                TuneUnity.Singleton.StopTaskTimer(GetType().Name);
            }
            catch (Exception x)
            {
                ZContexts.Error(Log, x, "[MIDI] failed to start up.");
                TuneUnity.Singleton.StopTaskTimer(GetType().Name, error: x);
            }
            finally
            {
                _isStarting = false;
            }
        }

        /// <summary>
        /// Retry MIDI device discovery.
        /// Re-runs startup and reports whether a device is available.
        /// </summary>
        public async UniTask<bool> Retry()
        {
            if (_isStarting)
            {
                // Reports availability from the run that was in progress rather than starting
                // another.
                await UniTask.WaitUntil(() => !_isStarting, PlayerLoopTiming.Update);
                return IsAvailable;
            }

            _isStarting = true;
            try
            {
                await UniTask.WhenAll(
                    Input.Startup(),
                    Output.Startup());

                // Marks the manager started even when no device was found; the return value
                // carries availability.
                IsStarted = true;
                ZContexts.Information(Log, "[MIDI] retry: {state}",
                    IsAvailable ? "connected" : "still unavailable");
                return IsAvailable;
            }
            catch (Exception x)
            {
                ZContexts.Warning(Log, x, "[MIDI] retry did not connect");
                return false;
            }
            finally
            {
                _isStarting = false;
            }
        }

        public UniTask Update()
        {
            return _input?.Update() ?? UniTask.CompletedTask;
        }

        public bool BackgroundUpdate(double elapsedMs)
        {
            // Goes through Input, so this creates the input manager if needed; true means the
            // input's result was above zero.
            return Input.BackgroundUpdate(elapsedMs) > 0;
        }

        public override void Dispose()
        {
            ZContexts.Debug(Log, "[MIDI] dispose");

            _input?.Dispose();
            _input = null;

            _output?.Dispose();
            _output = null;

            base.Dispose();
        }
    }
}
