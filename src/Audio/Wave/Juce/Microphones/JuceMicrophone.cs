/*
 * Presents one Juce input device as a microphone that can be registered as a vocal instrument.
 * Start checks microphone permission first. Authorized opens the input at once; undetermined opens
 * it on a thread-pool thread and then checks the answer again; any other answer is reported to the
 * manager. Once input is open, OnInputStarted runs the base start and notifies the manager. Each
 * captured buffer is then forwarded to the manager's OnMicrophoneDataReceived. Stop closes the
 * bridge input before the base stop.
 */
using Audio.Wave.BassNet;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Users.Instruments;
using static IZ.Core.Contexts.ZContexts;

namespace Audio.Wave.Juce.Microphones;

// A Juce microphone device bound to the manager that shares the single audio input.
// Capture flows to the manager.
public class JuceMicrophone : JuceDevice<JuceMicrophoneData>, IMicrophoneDevice
{
    private readonly JuceMicrophoneManager _manager;

    /// <summary>
    /// The channel count is the number of named input channels in the device data.
    /// </summary>
    public override ushort NumChannels => (ushort)Data.InputChannels.Count;

    private bool _awaitingPermission;

    public JuceMicrophone(JuceMicrophoneManager manager, JuceMicrophoneData data) : base(manager.AudioVideo, data)
    {
        _manager = manager;
    }

    /// <summary>
    /// Selected means the manager's saved key matches this device's key, whether or not the device
    /// is running.
    /// </summary>
    public bool IsSelected => _manager.CurrentDeviceKey == DeviceKey;

    public InstrumentRegistration ToInstrumentRegistration()
    {
        return new InstrumentRegistration()
        {
            Context = Context,
            Name = DeviceName,
            Disambiguator = DriverName,
            InstrumentCategory = Veldetro.Core.Songs.InstrumentCategory.Vocal,
            FlagVal = (uint)GetFlags(),
            Flags = GetFlags(),
            Microphone = this,
            SampleRate = (uint)SampleRate,
            NumChannels = NumChannels,
            Latency = 2
        };
    }

    /// <summary>
    /// A default, active, unselected device yields IsDefault | IsConnected.
    /// </summary>
    private UserInstrumentFlags GetFlags()
    {
        var flags = UserInstrumentFlags.None;
        if (IsDefault) flags |= UserInstrumentFlags.IsDefault;
        if (IsSelected) flags |= UserInstrumentFlags.IsSelected;
        // Being active here is reported as the IsConnected flag.
        if (IsActive) flags |= UserInstrumentFlags.IsConnected;
        return flags;
    }

    /// <summary>
    /// Called by the bridge for each captured buffer. It passes the data straight to the manager,
    /// which queues it.
    /// </summary>
    private void OnMicData(float[] data, int numChannels)
    {
        _manager.OnMicrophoneDataReceived(this, data, numChannels);
    }

    public override void Start()
    {
        switch (JuceAudioBridge.GetMicrophoneAccess())
        {
            case JuceAudioBridge.MicrophoneAccess.Authorized:
                // Opens the input synchronously on the calling thread, then marks the device
                // started.
                JuceAudioBridge.StartAudioInput(Name, OnMicData);
                OnInputStarted();
                break;
            case JuceAudioBridge.MicrophoneAccess.NotDetermined:
                StartAwaitingPermission().Forget();
                break;
            default:
                // Any answer other than authorized or undetermined reports the microphone as
                // unavailable without opening input.
                _manager.OnMicrophoneUnavailable(this);
                break;
        }
    }

    // A racing Start while the request is in flight is dropped rather than allowed to
    // restart or disturb the stream.
    private async UniTaskVoid StartAwaitingPermission()
    {
        if (_awaitingPermission) return;
        _awaitingPermission = true;
        try
        {
            Information(Log, "[JUCE] Microphone {mic} opening off the main thread while permission is undetermined", this);
            // The open call runs on a thread-pool thread, and the permission result is read after
            // the await.
            await UniTask.RunOnThreadPool(() => JuceAudioBridge.StartAudioInput(Name, OnMicData));

            // Read once more on the main thread to pick up the user's answer.
            if (JuceAudioBridge.GetMicrophoneAccess() != JuceAudioBridge.MicrophoneAccess.Authorized)
            {
                // Input opened but access was not granted, so it is closed again and the user is
                // warned.
                JuceAudioBridge.StopAudioInput();
                _manager.OnMicrophoneUnavailable(this);
                return;
            }
            OnInputStarted();
        }
        catch (System.Exception e)
        {
            // Failures are only logged, and the manager is not told the device is unavailable.
            Error(Log, e, "[JUCE] Microphone {mic} failed to start", this);
        }
        finally
        {
            // Cleared on every exit path so a later Start can try again.
            _awaitingPermission = false;
        }
    }

    private void OnInputStarted()
    {
        // The base start runs before the manager is told, so the device is already started when
        // the manager handles it.
        base.Start();
        _manager.OnDeviceStarting(this);
    }

    public override void Stop()
    {
        // The bridge has a single input, so this closes it whichever device opened it.
        JuceAudioBridge.StopAudioInput();
        base.Stop();
    }
}
