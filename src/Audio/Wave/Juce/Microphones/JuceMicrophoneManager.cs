/*
 * Collects capture from the Juce input thread into a locked backlog and drains one buffer per
 * Update on the Unity side. Each buffer goes out through OnDataReceived after conversion with
 * AudioBuffer.FloatToPcm8. When the loopback preference flag is set, the float samples are also
 * piped into a BassNetPipe for playback. A change of source device or channel count clears the
 * backlog, so buffers of different shapes are never mixed. The saved device key lives in
 * preferences, and the default input opens at startup only if permission is already authorized.
 */
using System.Collections.Generic;
using System.Linq;
using Audio.Wave.BassNet.Speakers;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Veldetro.Core.Recording;
using UnityEngine.Events;
using static IZ.Core.Contexts.ZContexts;

namespace Audio.Wave.Juce.Microphones;

// The Juce bridge keeps one input stream, so every JuceMicrophone funnels its capture
// into this one manager.
public class JuceMicrophoneManager : JuceDeviceManager<JuceMicrophone>, IMicrophoneManager
{
    private readonly IAudioOutputPipe _pipeBack;
    private bool _pipeBackRegistered;
    /// <summary>
    /// Cached copy of the loopback flag, kept current by OnPreferenceChanged.
    /// </summary>
    private bool _loopback;

    public override string CurrentDeviceKey
    {
        get => AudioVideo.Prefs.CurrentMicrophone;
        set => AudioVideo.Prefs.CurrentMicrophone = value;
    }

    public UnityEvent<IMicrophoneDevice, byte[], int> OnDataReceived { get; } = new();
    private readonly object _micDataLock = new();
    /// <summary>
    /// Written by the input thread and read by ProcessQueue, only ever under _micDataLock.
    /// </summary>
    private readonly SampleBacklog _micDataQueue = new(1048576);

    public JuceMicrophoneManager(AudioVideoManager context) : base(context)
    {
        // The pipe is created here but registered only when the first loopback buffer arrives.
        _pipeBack = new BassNetPipe(AudioVideo);
        _loopback = AudioVideo.Prefs.AudioFlags.HasFlag(AudioPrefFlag.LoopbackMicrophones);
        // Unsubscribed in Dispose.
        AudioVideo.Prefs.OnValueChanged += OnPreferenceChanged;
    }

    private void OnPreferenceChanged(object sender, string key)
    {
        // Only a change to AudioFlags re-reads the loopback bit.
        if (key == nameof(AudioVideo.Prefs.AudioFlags))
            _loopback = AudioVideo.Prefs.AudioFlags.HasFlag(AudioPrefFlag.LoopbackMicrophones);
    }

    // Called on the Juce audio input thread. Capture is queued, never written to
    // streams here, so the manager owns all stream mutation on the Unity thread.
    public void OnMicrophoneDataReceived(JuceMicrophone microphone, float[] samples, int numChannels)
    {
        lock (_micDataLock)
        {
            // Switching from a 2-channel to a 1-channel source, for example, drops the pending
            // 2-channel samples before queuing the new ones.
            if (_lastDataDevice != microphone || _lastDataNumChannels != numChannels)
            {
                _micDataQueue.Clear();
                _lastDataDevice = microphone;
                _lastDataNumChannels = numChannels;
            }
            _micDataQueue.Add(samples, numChannels);
        }
    }

    /// <summary>
    /// Describe the data now in the queue. They are set under the lock and read together with it in
    /// ProcessQueue.
    /// </summary>
    private IMicrophoneDevice _lastDataDevice;
    private int _lastDataNumChannels;

    // The default input opens at startup only when microphone access is already authorized.
    protected override bool StartsDefaultDeviceAtStartup
    {
        get
        {
            // Read each time the property is used, so every check is logged.
            var access = JuceAudioBridge.GetMicrophoneAccess();
            if (access != JuceAudioBridge.MicrophoneAccess.Authorized)
                Information(Log, "[JUCE] Microphone access {access}: input waits for first use", access);
            else
                Information(Log, "[JUCE] Microphone access {access}: input opens at startup", access);
            return access == JuceAudioBridge.MicrophoneAccess.Authorized;
        }
    }

    // A denied request tells the user why capture went silent.
    public void OnMicrophoneUnavailable(JuceMicrophone microphone)
    {
        Warning(Log, "[JUCE] Microphone {mic} unavailable: access not granted", microphone);
        TuneUnity.Singleton.AppFlow.Toasts.ShowWarning("Microphone unavailable",
            "Allow Chordzy under System Settings > Privacy & Security > Microphone, then choose the microphone again.");
    }

    public List<IMicrophoneDevice> AllDevices => Devices.Cast<IMicrophoneDevice>().ToList();
    public IMicrophoneDevice CurrentDevice => Current;

    public override async UniTask Refresh()
    {
        var data = await JuceAudioBridge.GetInputDevices(Context);
        // Each refresh builds new JuceMicrophone wrappers from the bridge data and hands them to
        // LoadDevices.
        await LoadDevices(data.Select(d => new JuceMicrophone(this, d)).ToList());
    }

    // Emits OnDataReceived and pipes captured samples to loopback (Unity thread).
    private void ProcessQueue()
    {
        float[] data;
        int numChannels;
        IMicrophoneDevice device;

        lock (_micDataLock)
        {
            // An empty queue returns early, leaving loopback registration as it is.
            if (_micDataQueue.Count == 0) return;
            // One Take per call. Channel count and device are read under the same lock, so they
            // match the taken samples.
            data = _micDataQueue.Take();
            numChannels = _lastDataNumChannels;
            device = _lastDataDevice;
        }

        // Null until the first buffer has arrived.
        if (device == null) return;

        OnDataReceived.Invoke(device, AudioBuffer.FloatToPcm8(data), numChannels);

        if (_loopback)
        {
            // Registers the pipe once and remembers that it did.
            if (!_pipeBackRegistered)
            {
                _pipeBack?.Register();
                _pipeBackRegistered = true;
            }
            _pipeBack?.PipeData(data, numChannels, device.SampleRate);
        }
        else if (_pipeBackRegistered)
        {
            // With loopback turned off, the stream leaves the mixer and the flag resets, so
            // turning it on again registers anew.
            if (_pipeBack != null) AudioVideo.Mixer?.RemoveStream(_pipeBack);
            _pipeBackRegistered = false;
        }
    }

    public override async UniTask Update(bool refresh)
    {
        await base.Update(refresh);
        // Any refresh finishes first, then one queued buffer is processed on every Update.
        ProcessQueue();
    }

    public override void Dispose()
    {
        AudioVideo.Prefs.OnValueChanged -= OnPreferenceChanged;
        base.Dispose();
    }
}
