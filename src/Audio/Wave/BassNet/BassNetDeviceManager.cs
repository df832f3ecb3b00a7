/*
 * Holds process-wide BASS configuration in a non-generic base: output buffer, input buffer and
 * update period, applied once under a lock, plus a global Cleanup. The generic layer keeps known
 * devices in a dictionary keyed by DeviceKey. Startup applies the setup, refreshes the list, then
 * starts the saved device if it is still known, else the default one. Refresh enumerates through
 * the subclass's GetDeviceCount, GetDeviceInfo and CreateDevice. It updates existing entries in
 * place and marks vanished ones disconnected instead of removing them. OnStarting stops the
 * current device and, for a different device, records it and saves its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Clients;
using Veldetro.Core.Users.Instruments;
using Un4seen.Bass;
using UnityEngine.Events;
using static IZ.Core.Contexts.ZContexts;
using static Lib.TuneUnity;

namespace Audio.Wave.BassNet;

public abstract class BassNetDeviceManager : LogicBase
{
    public readonly AudioVideoManager AudioVideo;

    protected BassNetDeviceManager(AudioVideoManager context) : base(context.Context)
    {
        AudioVideo = context;
    }

    /// <summary>
    /// A type named BassNetSpeakerManager, for example, yields "Speaker" for log messages.
    /// </summary>
    protected string TypeName => GetType().Name.Replace("BassNet", "").Replace("Manager", "");

    /// <summary>
    /// Static, so every manager subclass shares one flag and BASS is configured once per process
    /// until Reset.
    /// </summary>
    private static bool _isSetup = false;
    private static readonly object SetupLock = new();

    /// <summary>
    /// Clears the flag, then calls Setup again so the current preference values are applied anew.
    /// </summary>
    public static void Reset(AudioVideoManager audioVideo)
    {
        lock (SetupLock) _isSetup = false;
        Setup(audioVideo);
    }

    public static readonly bool ManualUpdateMixer = false;

    public static bool Setup(AudioVideoManager audioVideo)
    {
        try
        {
            lock (SetupLock)
            {
                // Once set up, later callers get true without the preferences being read again.
                if (_isSetup) return true;
            
                Information(audioVideo.Log, "[BASS] setting output={buffer}ms, input={output}ms, update={update}ms",
                    audioVideo.Prefs.AudioOutputBufferSize, audioVideo.Prefs.AudioInputBufferSize, audioVideo.Prefs.AudioUpdatePeriod);
                SetBassConfig(BASSConfig.BASS_CONFIG_BUFFER, audioVideo.Prefs.AudioOutputBufferSize);
                SetBassConfig(BASSConfig.BASS_CONFIG_REC_BUFFER, audioVideo.Prefs.AudioInputBufferSize);
                // ManualUpdateMixer is a readonly false, so the preference value is what gets
                // used; 0 would turn off BASS's automatic buffer updates.
                SetBassConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, ManualUpdateMixer ? 0 : audioVideo.Prefs.AudioUpdatePeriod);
                
                // The flag is set only after all three config calls succeed. A throw leaves it
                // false, so the next call retries.
                return _isSetup = true;
            }
        }
        catch (Exception e)
        {
            // Startup treats this false as a reason to abort.
            Error(audioVideo.Log, e, "[BASS] failed to setup");
            return false;
        }
    }

    private static void SetBassConfig(BASSConfig option, int value)
    {
        if (Bass.BASS_SetConfig(option, value))
            return;
        // Turns BASS's boolean failure into an exception carrying the BASS error code, which
        // Setup's catch then logs.
        throw new SystemException($"BASS_SetConfig({option}, {value}) failed: {Bass.BASS_ErrorGetCode()}");
    }

    /// <summary>
    /// Static and process-wide: it stops output, frees recording and frees BASS for every manager
    /// at once.
    /// </summary>
    public static void Cleanup()
    {
        Bass.BASS_Stop();
        Bass.BASS_RecordFree();
        Bass.BASS_Free();
    }
}

public abstract class BassNetDeviceManager<TDevice> : BassNetDeviceManager
    where TDevice : BassNetDevice
{
    public ushort SampleRate => AudioVideo.Prefs.SampleRate;
    /// <summary>
    /// Keyed by DeviceKey. Refresh never removes entries, so Dispose still reaches devices that
    /// have disconnected.
    /// </summary>
    private readonly Dictionary<string, TDevice> _devices = new();

    protected BassNetDeviceManager(AudioVideoManager context) : base(context)
    {
    }

    public List<TDevice> All => _devices.Values.ToList();

    /// <summary>
    /// Returns the device flagged default, else the first entry, else null when no device is known.
    /// </summary>
    public TDevice Default => _devices.Values.FirstOrDefault(s => s.IsDefault) ?? _devices.Values.FirstOrDefault();

    public TDevice Current { get; private set; }

    public abstract string CurrentDeviceKey { get; set; }

    public UnityEvent OnDevicesChanged { get; } = new();

    public async UniTask Startup()
    {
        if (!Setup(AudioVideo))
            return;

        Singleton.StartTaskTimer(GetType().Name);
        Debug(Log, "[BASS] Starting");
        try
        {
            // A failed refresh is only logged, and startup goes on to pick a device from whatever
            // entries exist.
            await Refresh();
        }
        catch (Exception e)
        {
            Error(Log, e, "[BASS] {type} failed to startup (refresh devices)", TypeName);
        }
        Debug(Log, "[BASS] Started");
        
        try
        {
            Current = GetDefaultDevice();
            Debug(Log, "[BASS] Got default device = {dev}", Current);
            Current?.Start();
        }
        catch (Exception e)
        {
            // Clearing the saved key too means the next GetDefaultDevice goes straight to Default
            // instead of the device that failed.
            Current = null;
            CurrentDeviceKey = null;
            // A missing device is an expected case and is logged as a warning. Any other failure
            // is logged as an error.
            if (AudioDeviceFailure.IsNoDevice(e.Message)) Warning(Log, "[BASS] {type}: {missing} ({reason})", TypeName, AudioDeviceFailure.Missing(TypeName), e.Message);
            else Error(Log, e, "[BASS] {type} failed to start default device", TypeName);
        }
        Singleton.StopTaskTimer(GetType().Name);
    }

    private TDevice GetDefaultDevice()
    {
        // A saved key no longer in the dictionary falls back to Default.
        var device = CurrentDeviceKey != null
            ? FindByKey(CurrentDeviceKey) ?? Default
            : Default;
        if (device == null)
            Warning(Log, "[BASS] no devices available for {type}!", TypeName);
        return device;
    }

    public TDevice FindByKey(string key) => !_devices.ContainsKey(key) ? null : _devices[key];

    protected abstract int GetDeviceCount();

    protected abstract BASS_DEVICEINFO GetDeviceInfo(int i);

    protected abstract TDevice CreateDevice(int i, BASS_DEVICEINFO info);

    /// <summary>
    /// Triggered when device is changing, not when new (intitial) device is set
    /// </summary>
    protected virtual void OnChangingDevice(TDevice oldDevice, TDevice newDevice)
    {
    }

    public void OnStarting(TDevice device)
    {
        // Compares references: the same device object counts as unchanged.
        var isChanged = Current != device;
        if (isChanged)
            Information(Log, "[BASS] starting {device}", device);

        if (Current != null)
        {
            // The current device is stopped even when the same device is passed. In that case
            // Current and the saved key then stay as they were.
            Current.Stop();
            // The hook runs only when a previous device exists, so the first assignment does not
            // trigger it.
            if (isChanged) OnChangingDevice(Current, device);
        }

        if (!isChanged)
        {
            return;
        }
        
        Current = device;
        CurrentDeviceKey = device.DeviceKey;
    }
    
    public virtual async UniTask Refresh()
    {
        var numDevices = GetDeviceCount();
        // Text snapshot of all devices taken before enumeration, compared with one taken
        // afterwards to decide whether to fire OnDevicesChanged.
        var oldDevices = string.Join("\n", All.Select(d => $"{d}"));
        // Starts as every known device. Each one seen in this enumeration is removed, so whatever
        // remains has vanished.
        var deviceList = _devices.Values.ToList();

        for (var i = 0; i < numDevices; i++)
        {
            var device = GetDeviceInfo(i);
            if (device != null)
            {
                
                var deviceKey = InstrumentRegistration.GetDeviceKey(device.name, device.driver);
                // A new key creates a device, and an existing key reloads it in place. Two devices
                // in one pass with the same name and driver end up in a single entry.
                if (!_devices.TryGetValue(deviceKey, out var foundDevice))
                    _devices.Add(deviceKey, CreateDevice(i, device));
                else 
                    foundDevice.LoadDevice(i, device);
                deviceList.Remove(_devices[deviceKey]);
                Debug(Log, "[BASS] {device}", _devices[deviceKey]);
                // Yields between devices so enumeration does not hold the caller's thread for the
                // whole loop.
                await Task.Yield();
            }
            else Warning(Log, "[BASS] failed to get {t} #{i}", typeof(TDevice).Name, i);
        }

        foreach (var removedDevice in deviceList)
        {
            // Vanished devices stay in the dictionary with IsConnected false and their last info.
            removedDevice.LoadDevice(-1, null);
        }

        var newDevices = string.Join("\n", All.Select(d => $"{d}"));
        // Fires when any entry's printed index, name, driver, state or type differs, or when an
        // entry was added.
        if (oldDevices != newDevices)
        {
            OnDevicesChanged.Invoke();
        }
    }
    
    /// <summary>
    /// Does nothing by default, for subclasses to override.
    /// </summary>
    public virtual void BackgroundUpdate(double elapsedMs) { }
    
    public virtual async UniTask Update(bool refresh)
    {
        if (refresh) await Refresh();
    }

    /// <summary>
    /// Disposes every entry, including disconnected ones, before the base.
    /// </summary>
    public override void Dispose()
    {
        foreach (var d in _devices.Values)
            d.Dispose();
        base.Dispose();
    }
}
