using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Users;
using Veldetro.Core.Recording;
using Veldetro.Core.Recording.KeyLights;
using UnityEngine;
using UnityEngine.Events;
using static IZ.Core.Contexts.ZContexts;

namespace Audio.Midi.Output
{
    /// <summary>
    /// The keyboard lights sink: paints a <see cref="KeyGuide"/>
    /// through <see cref="MidiOutputManager"/> to the chosen output,
    /// under its profile.
    /// <para>
    /// Owns the lifecycle the pure <see cref="KeyLightState"/> cannot:
    /// the preference (applied on <see cref="Reload"/>), the port lease,
    /// resync on reconnect, keep-alive for profiles that ask for it,
    /// suppression when the game loses focus, and the echo warning.
    /// </para>
    /// <para>
    /// Painting happens at <see cref="PlayerLoopTiming.PostLateUpdate"/>,
    /// after every writer has set the frame's guide.
    /// </para>
    /// </summary>
    public sealed class KeyLightOutput : LogicBase
    {
        private readonly MidiOutputManager _manager;
        private readonly KeyLightEchoGuard _echo = new KeyLightEchoGuard();
        private KeyLightSettings _settings = KeyLightSettings.Off();
        private KeyLightState _state;
        private UnityMidiOutputDevice _port;
        private KeyGuide _guide;
        private KeyGuide _test;
        private bool _flushQueued;
        private bool _keepAliveRunning;
        private bool _background;
        private bool _sysexDenied;
        private bool _disposed;
        private long _testRun;
        /// <summary>
        /// Where the effective state stands; UI subscribes to
        /// <see cref="OnStatusChanged"/>.
        /// </summary>
        public KeyLightStatus Status { get; private set; }
        public UnityEvent OnStatusChanged { get; } = new UnityEvent();
        /// <summary>
        /// The per-key colours under the open device, for the settings
        /// view's keyboard preview. Null when no device is open.
        /// </summary>
        public KeyLightState State => _state;
        /// <summary>
        /// The settings in effect, for the settings view.
        /// </summary>
        public KeyLightSettings Settings => _settings;
        private TuneUnityPrefs Prefs => _manager.AudioVideo.Prefs;
        private static double Now => Time.realtimeSinceStartupAsDouble;
        public KeyLightOutput(MidiOutputManager manager) : base(manager.Context)
        {
            _manager = manager;
            _manager.OnDevicesChanged.AddListener(OnDevicesChanged);
            Application.focusChanged += OnFocusChanged;
            Application.quitting += Dispose;
            Reload();
        }
        /// <summary>
        /// Reapply the preference: open, change, or close the effective
        /// device. Called on startup and when the setting is applied.
        /// </summary>
        public void Reload()
        {
            if (_disposed)
            {
                return;
            }
            // Nothing happens after disposal, so a late preference change cannot reopen a port the
            // manager is closing.
            var next = Prefs.KeyLights;
            // A setting that keeps every device field equal keeps the open port, the board's known
            // state and the echo guard's record; any other change goes through a full close and
            // reopen.
            if (_state != null && next.IsOn
                && next.Output == _settings.Output && next.Profile == _settings.Profile
                && next.Channel == _settings.Channel && next.Low == _settings.Low
                && next.High == _settings.High)
            {
                return; // Same device: nothing to reopen, paint, or learn.
            }
            // Close runs under the old settings, so the clear is sent to the board that was
            // actually lit before the new output is leased.
            Close();
            _settings = next;
            _sysexDenied = false;
            // A new device or range starts with no echo history, so a warning from another setup
            // does not carry over.
            _echo.Reset();
            Open();
        }
        /// <summary>
        /// Replace the lesson's guide. Painted at the next frame end.
        /// </summary>
        public void Show(KeyGuide guide)
        {
            _guide = guide;
            QueueFlush();
        }
        /// <summary>
        /// Clear guidance. The test, if one is running, takes precedence.
        /// </summary>
        public void Clear()
        {
            _guide = null;
            if (_test is null)
            {
                Send(_state?.Clear());
            }
        }
        /// <summary>
        /// A key on the selected input device was pressed: feeds the
        /// echo guard, and silences the lights once a self-loop is
        /// established. Pitches outside the MIDI range are ignored.
        /// </summary>
        public void OnInputPressed(int pitch)
        {
            if (_state is null || pitch < 0 || pitch > 127)
            {
                return;
            }
            _echo.Pressed((byte)pitch, Now);
            // The status check makes the warning, the clear and the status change happen once per
            // setup rather than on every echoed key.
            if (_echo.IsEchoing && Status != KeyLightStatus.Echoing)
            {
                Warning(Log, "[LIGHTS] {device} echoes light commands as notes; key lights refused for this setup",
                    _settings.Output);
                Send(_state.Clear());
                SetStatus(KeyLightStatus.Echoing);
            }
        }
        /// <summary>
        /// The settings view's lit test: four seconds of the profile's
        /// test pattern on this device.
        /// </summary>
        public async UniTask StartTest()
        {
            if (_disposed)
            {
                return;
            }
            if (_state is null)
            {
                // Reload keeps the settings when they still match and the state is open, and
                // otherwise applies the saved preference.
                Reload(); // Bring the effective device up without changing the preference.
            }
            if (_settings.ProfileInfo?.RequiresSysEx == true && !await EnsureSysEx())
            {
                return;
            }
            // The lease can fail inside Reload or EnsureSysEx, so both the state and the port are
            // checked again after the await.
            if (_state is null || _port is null)
            {
                return;
            }
            // Each test takes a new run number; a stop, a close or a later test increments it, so
            // only the newest test's delay ends its own test.
            var run = ++_testRun;
            _test = KeyLightState.TestGuide(_settings, KeyGuide.NextEpoch());
            SetStatus(KeyLightStatus.Testing);
            QueueFlush();
            await UniTask.Delay(System.TimeSpan.FromSeconds(4), ignoreTimeScale: true);
            if (run == _testRun)
            {
                StopTest();
            }
        }
        public void StopTest()
        {
            if (_test is null)
            {
                return;
            }
            // Incrementing the run makes a pending four-second delay see a changed number and
            // leave any newer test alone.
            _testRun++;
            _test = null;
            Send(_state?.Clear());
            // The status is changed only from Testing, so Echoing or Unavailable set during the
            // test remains.
            if (Status == KeyLightStatus.Testing)
            {
                SetStatus(KeyLightStatus.Ready);
            }
            if (_guide != null)
            {
                QueueFlush(); // Anything the lesson has meanwhile replaces.
            }
        }
        private async UniTask<bool> EnsureSysEx()
        {
            await UniTask.CompletedTask;
            return true;
        }
        private void Open()
        {
            if (!_settings.IsOn)
            {
                SetStatus(KeyLightStatus.Off);
                return;
            }
            // The state is made even if the lease fails, so OnDevicesChanged can lease the port
            // later and resync the current guide.
            _state = new KeyLightState(_settings);
            _port = _manager.LeaseLights(_settings.Output);
            if (_port is null)
            {
                SetStatus(KeyLightStatus.Unavailable);
                return;
            }
            SetStatus(KeyLightStatus.Ready);
            // Resync is sent right after the lease so that the board matches the current guide, or
            // is cleared when there is none, before the first frame-end paint.
            Send(_state.Resync(_guide, Now));
            StartKeepAlive();
        }
        private void Close()
        {
            // Closing cancels any pending test run, so its delay cannot stop a test that began on
            // the next device.
            _testRun++;
            _test = null;
            // The clear needs a live port; a port already lost to a failed send or an unplug is
            // not written to again.
            if (_state != null && _port != null)
            {
                Send(_state.Clear());
            }
            if (_port != null)
            {
                _manager.ReleaseLights(_port);
            }
            _port = null;
            _state = null;
        }
        /// <summary>
        /// A device gone missing releases its port and forgets what the
        /// board showed. On reconnect the current guide is resynchronised,
        /// or nothing while the game is in the background.
        /// </summary>
        private void OnDevicesChanged()
        {
            if (_disposed || !_settings.IsOn || _state is null)
            {
                return;
            }
            // A missing device is released without a clear, because it cannot receive one, and
            // Forget stops the state from treating the old board contents as shown.
            if (_port != null && _port.DeviceState == DeviceState.Missing)
            {
                Information(Log, "[LIGHTS] {device} disconnected; lights off until it returns", _settings.Output);
                _manager.ReleaseLights(_port);
                _port = null;
                _state.Forget();
                SetStatus(KeyLightStatus.Unavailable);
                return;
            }
            // Once echoing is found, reconnects do not lease the port again; only a Reload that
            // changes the device settings resets the guard.
            if (_port is null && Status != KeyLightStatus.Echoing)
            {
                _port = _manager.LeaseLights(_settings.Output);
                if (_port is null)
                {
                    return;
                }
                Information(Log, "[LIGHTS] {device} reconnected; resynchronising", _settings.Output);
                SetStatus(KeyLightStatus.Ready);
                // In the background the resync only clears, and a running test comes before the
                // lesson guide, the same order the frame-end paint uses.
                Send(_state.Resync(_background ? null : (_test ?? _guide), Now));
                StartKeepAlive();
            }
        }
        /// <summary>
        /// Losing focus blanks the board; regaining it paints again.
        /// </summary>
        private void OnFocusChanged(bool focused)
        {
            // The flag is set before the branches so the keep-alive and frame-end paints skip the
            // board while it is blank.
            _background = !focused;
            if (_background)
            {
                Send(_state?.Clear());
            }
            else
            {
                QueueFlush();
            }
        }
        private void QueueFlush()
        {
            // The flag combines every Show, test and focus change in a frame into one paint.
            if (_flushQueued || _disposed)
            {
                return;
            }
            _flushQueued = true;
            FlushAtEndOfFrame().Forget();
        }
        /// <summary>
        /// Paints the guide once everything else has ticked this frame.
        /// </summary>
        private async UniTaskVoid FlushAtEndOfFrame()
        {
            await UniTask.Yield(PlayerLoopTiming.PostLateUpdate);
            // The flag is cleared before the checks, so a call during a skipped paint can still
            // queue the next one.
            _flushQueued = false;
            if (_state is null || _port is null || _background || Status == KeyLightStatus.Echoing)
            {
                return;
            }
            // A running test overrides the lesson's guide until it stops.
            var guide = _test ?? _guide;
            // An empty guide is rendered as a clear.
            var frames = guide is null || guide.IsEmpty ? _state.Clear() : _state.Show(guide, Now);
            Send(frames);
            if (Status is KeyLightStatus.Ready or KeyLightStatus.Testing)
            {
                // The settings view's preview follows each paint.
                OnStatusChanged.Invoke();
            }
        }
        /// <summary>
        /// Starts the keep-alive when the profile asks for one.
        /// </summary>
        private void StartKeepAlive()
        {
            // Only one loop runs at a time, and only for a profile whose keep-alive period is
            // positive.
            if (_keepAliveRunning || _settings.ProfileInfo is not { KeepAliveSeconds: > 0 } profile)
            {
                return;
            }
            _keepAliveRunning = true;
            KeepAlive(profile.KeepAliveSeconds).Forget();
        }
        private async UniTaskVoid KeepAlive(double seconds)
        {
            try
            {
                // The loop ends once the port is released or the state closed; the finally clears
                // the flag so that a later reconnect starts a new loop.
                while (!_disposed && _state != null && _port != null)
                {
                    await UniTask.Delay(
                        System.TimeSpan.FromSeconds(seconds), ignoreTimeScale: true);
                    // The port may have gone during the delay, so it is checked again before the
                    // tick.
                    if (_state != null && _port != null && !_background)
                    {
                        Send(_state.Tick(Now));
                    }
                }
            }
            finally
            {
                _keepAliveRunning = false;
            }
        }
        /// <summary>
        /// A failed send forgets what the board shows and releases the
        /// port until the next reconnect.
        /// </summary>
        private void Send(System.Collections.Generic.IReadOnlyList<byte[]> frames)
        {
            if (frames is null || frames.Count == 0 || _port is null || _state is null)
            {
                return;
            }
            foreach (var frame in frames)
            {
                if (_manager.SendLights(_port, frame))
                {
                    // Only successful three-byte note-on frames are recorded for the echo guard,
                    // since those are what a looping keyboard sends back as key presses.
                    if (frame.Length == 3 && (frame[0] & 0xF0) == 0x90)
                    {
                        _echo.Sent(frame[1], Now);
                    }
                    continue;
                }
                Information(Log, "[LIGHTS] send to {device} failed; lights unavailable", _settings.Output);
                // Any frames left are dropped, and the state forgets the board because it is
                // unclear how much of the batch arrived.
                _state.Forget();
                _manager.ReleaseLights(_port);
                _port = null;
                SetStatus(_sysexDenied ? KeyLightStatus.SysExDenied : KeyLightStatus.Unavailable);
                return;
            }
        }
        private void SetStatus(KeyLightStatus status)
        {
            // Identical statuses are not raised again, so the UI is not redrawn when nothing
            // changed.
            if (Status == status)
            {
                return;
            }
            Status = status;
            OnStatusChanged.Invoke();
        }
        public override void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            // Close runs before the disposed flag is set and the listeners are removed, so the
            // board is still cleared and the port released.
            Close();
            _disposed = true;
            _manager.OnDevicesChanged.RemoveListener(OnDevicesChanged);
            Application.focusChanged -= OnFocusChanged;
            Application.quitting -= Dispose;
            base.Dispose();
        }
    }
}
