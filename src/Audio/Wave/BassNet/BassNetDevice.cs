/*
 * Wraps one BASS device's index and info record, and exposes its name, driver, state flags and
 * type bits. Devices are keyed by name plus driver through InstrumentRegistration.GetDeviceKey, so
 * the key survives index changes. Subclasses supply Start, Stop and IsSelected. LoadDevice
 * refreshes the record when the device list is read again. A null record only marks the device
 * disconnected and keeps the last known info. ToString turns the flags into a one-line summary for
 * logs.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using Veldetro.Core.Users.Instruments;
using Un4seen.Bass;
using static IZ.Core.Contexts.ZContexts;

namespace Audio.Wave.BassNet;

public abstract class BassNetDevice : LogicBase
{
    /// <summary>
    /// Index BASS gave this device in the latest enumeration. It can change between refreshes.
    /// </summary>
    private int _bassId;
    private BASS_DEVICEINFO _deviceInfo;

    public abstract bool IsSelected { get; }
    public abstract void Stop();
    public abstract void Start();

    public int Id => _bassId;
    /// <summary>
    /// Built from name and driver rather than Id, so a device that moves to another index keeps the
    /// same key.
    /// </summary>
    public string DeviceKey => InstrumentRegistration.GetDeviceKey(DeviceName, DriverName);
    public string DeviceName => _deviceInfo.name;
    public string DriverName => _deviceInfo.driver;
    public bool IsEnabled => _deviceInfo.IsEnabled;
    public bool IsDefault => _deviceInfo.IsDefault;
    public bool IsInitialized => _deviceInfo.IsInitialized;
    public bool IsConnected { get; private set; }

    /// <summary>
    /// Each type property tests one bit of the type mask, and several can be true at once.
    /// </summary>
    public bool IsDigital => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_DIGITAL) != 0;
    public bool IsDisplayPort => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_DISPLAYPORT) != 0;
    public bool IsHandset => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_HANDSET) != 0;
    public bool IsHdmi => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_HDMI) != 0;
    public bool IsHeadphones => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_HEADPHONES) != 0;
    public bool IsHeadset => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_HEADSET) != 0;
    public bool IsLine => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_LINE) != 0;
    public bool IsMicrophone => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_MICROPHONE) != 0;
    public bool IsNetwork => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_NETWORK) != 0;
    public bool IsSpdif => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_SPDIF) != 0;
    public bool IsSpeakers => (_deviceInfo.type & BASSDeviceType.BASS_DEVICE_TYPE_SPEAKERS) != 0;

    public BassNetDevice(IZContext context, int id, BASS_DEVICEINFO deviceInfo) : base(context)
    {
        _bassId = id;
        _deviceInfo = deviceInfo;
        // A device is only built from a successful enumeration, so it starts connected.
        IsConnected = true;
    }
    
    public void LoadDevice(int id, BASS_DEVICEINFO deviceInfo)
    {
        // Null info means the device was missing from the latest enumeration. Id and info are left
        // untouched, so DeviceKey and ToString keep the last known values.
        if (deviceInfo == null)
        {
            IsConnected = false;
            return;
        }
        // A changed index is only logged as a warning, and the new index is then adopted.
        if (id != _bassId)
            Warning(Log, "[BASS] device id mismatch: {id} != {bassId}", id, _bassId);
        _bassId = id;
        _deviceInfo = deviceInfo;
        IsConnected = true;
    }

    private List<string> GetStates()
    {
        var states = new List<string>();
        if (IsEnabled) states.Add("enabled");
        if (IsDefault) states.Add("default");
        if (IsInitialized) states.Add("initialized");
        return states;
    }

    private List<string> GetTypes()
    {
        var types = new List<string>();
        if (IsDigital) types.Add("digital");
        if (IsDisplayPort) types.Add("displayport");
        if (IsHandset) types.Add("handset");
        if (IsHdmi) types.Add("hdmi");
        if (IsHeadphones) types.Add("headphones");
        if (IsHeadset) types.Add("headset");
        if (IsLine) types.Add("line");
        if (IsMicrophone) types.Add("microphone");
        if (IsNetwork) types.Add("network");
        if (IsSpdif) types.Add("spdif");
        if (IsSpeakers) types.Add("speakers");
        return types;
    }

    public override string ToString()
    {
        // The type name loses "BassNet", so a type named BassNetSpeaker would print as <Speaker#2
        // Name Driver [enabled, default] speakers />.
        return $"<{GetType().Name.Replace("BassNet", "")}#{Id} {DeviceName} {DriverName} [{string.Join(", ", GetStates())}] {string.Join(", ", GetTypes())} />";
    }
}
