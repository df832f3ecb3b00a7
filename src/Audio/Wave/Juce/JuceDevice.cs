/*
 * Shared device and device-manager logic for native audio devices. A device itself tracks only
 * whether it is active. Subclasses open the native device in Start and then report to their
 * manager through OnDeviceStarting, which makes that device Current and stores its key. The
 * manager loads device lists through Refresh and LoadDevices and picks a device to start from the
 * stored key or the default. If a start fails, it clears both Current and the stored key, so the
 * next attempt falls back to the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audio.Wave;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using UnityEngine.Events;
using Veldetro.Core.Clients;
using Veldetro.Core.Users.Instruments;
using Serilog;
using Lib;

namespace Audio.Wave.Juce
{
    public abstract class JuceDevice : TransientObject
    {
        protected readonly AudioVideoManager AudioVideo;

        public abstract string DeviceName { get; }
        public abstract string DriverName { get; }
        public abstract string DeviceKey { get; }
        public abstract string Name { get; }
        public abstract bool IsDefault { get; }
        public abstract int SampleRate { get; }
        public abstract ushort NumChannels { get; }
        public bool IsActive { get; private set; }

        public virtual void Start()
        {
            IsActive = true;
        }

        public virtual void Stop()
        {
            IsActive = false;
        }

        public JuceDevice(AudioVideoManager context) : base(context.Context)
        {
            this.AudioVideo = context;
        }
    }

    public abstract class JuceDevice<TData> : JuceDevice
        where TData : JuceDeviceData
    {
        protected TData Data { get; }

        public override string Name => Data.Name;

        public override string DeviceName => Data.Name;

        public override string DriverName => Data.Driver;

        public override string DeviceKey => InstrumentRegistration.GetDeviceKey(Data.Name, Data.Driver);

        public override bool IsDefault => Data.IsDefault;

        /// <summary>
        /// The float rate is truncated to an int, so 44100.0 becomes 44100.
        /// </summary>
        public override int SampleRate => (int)Data.DefaultSampleRate;

        protected JuceDevice(AudioVideoManager audioVideo, TData data) : base(audioVideo)
        {
            Data = data;
        }

        /// <summary>
        /// Removes "Juce" from the type name, so a two-channel JuceSpeaker at 48000 prints as
        /// &lt;Speaker followed by its device key and 2ch@48000hz /&gt;.
        /// </summary>
        public override string ToString()
        {
            return $"<{this.GetType().Name.Replace("Juce", "")} {DeviceKey} {NumChannels}ch@{SampleRate}hz />";
        }
    }

    public abstract class JuceDeviceData : TransientObject
    {
        public string Name { get; set; }
        public bool IsDefault { get; set; }

        public string Type { get; set; }
        public string Driver { get; set; }
        public float DefaultSampleRate { get; set; }
        public List<float> AvailableSampleRates { get; set; } = new List<float>();

        protected JuceDeviceData() : base(null)
        {
        }
    }

    public abstract class JuceDeviceManager<TDevice> : LogicBase
        where TDevice : JuceDevice
    {
        public abstract string CurrentDeviceKey { get; set; }
        public UnityEvent OnDevicesChanged { get; } = new UnityEvent();
        public List<TDevice> Devices { get; } = new();

        public AudioVideoManager AudioVideo { get; private set; }
        public TDevice Current { get; private set; } = null;
        protected string TypeName => this.GetType().Name.Replace("Juce", "").Replace("Manager", "");

        /// <summary>
        /// Prefers the first device flagged as default, otherwise the first in the list; null when
        /// the list is empty.
        /// </summary>
        public TDevice Default => Devices.FirstOrDefault(s => s.IsDefault) ?? Devices.FirstOrDefault();

        /// <summary>
        /// A failed refresh is logged rather than thrown, so startup still goes on to start a
        /// device from whatever list is already loaded.
        /// </summary>
        public async UniTask Startup()
        {
            Log.Debug("[JUCE] Starting");
            TuneUnity.Singleton.StartTaskTimer(this.GetType().Name, null);
            try
            {
                await Refresh();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[JUCE] {type} failed to startup (refresh devices)", TypeName);
            }
            Log.Debug("[JUCE] Started");

            if (this.StartsDefaultDeviceAtStartup)
            {
                StartDefaultDevice();
            }
            TuneUnity.Singleton.StopTaskTimer(this.GetType().Name, null, null);
        }

        protected virtual bool StartsDefaultDeviceAtStartup => true;

        /// <summary>
        /// Does nothing while the current device is running. Start errors are caught: messages
        /// meaning no device is present log a warning, and others log an error. The selection is
        /// then reset, so the stored key of a failing device is not tried again.
        /// </summary>
        public void StartDefaultDevice()
        {
            if (Current is { IsActive: true })
                return;

            try
            {
                GetDefaultDevice()?.Start();
            }
            catch (Exception ex)
            {
                if (AudioDeviceFailure.IsNoDevice(ex.Message))
                    Log.Warning("[JUCE] {type}: {missing} ({reason})", TypeName, AudioDeviceFailure.Missing(TypeName), ex.Message);
                else
                    Log.Error(ex, "[JUCE] {type} failed to start default device {device}", TypeName, Current);
                Current = default;
                CurrentDeviceKey = null;
            }
        }

        /// <summary>
        /// A stored key that matches no loaded device falls back to Default, so a device that has
        /// disappeared does not block startup.
        /// </summary>
        private TDevice GetDefaultDevice()
        {
            var key = CurrentDeviceKey;
            var device = key != null
                ? Devices.FirstOrDefault(d => d.DeviceKey == key) ?? Default
                : Default;
            if (device == null)
            {
                Log.Warning("[JUCE] no devices available for {type}!", TypeName);
            }

            return device;
        }

        /// <summary>
        /// Called by the device itself after it has started; only a change of device updates
        /// Current and writes its key.
        /// </summary>
        public void OnDeviceStarting(TDevice device)
        {
            if (device != Current)
            {
                this.Current = device;
                Log.Information("[JUCE] {type} starting {device}", TypeName, this.Current);
                this.CurrentDeviceKey = device.DeviceKey;
            }
        }

        public abstract UniTask Refresh();

        public virtual UniTask Update(bool refresh)
        {
            return UniTask.CompletedTask;
        }

        public virtual void BackgroundUpdate(double elapsedMs)
        {
        }

        /// <summary>
        /// Merges by DeviceKey. Devices whose key is missing from the new list are removed, and
        /// only unseen keys are added. Existing instances are kept, and a new object for a known
        /// key is discarded. With Devices A, B and a new list B, C, A is removed, C is added and
        /// the old B stays. OnDevicesChanged fires only when something was removed or added.
        /// </summary>
        protected UniTask LoadDevices(List<TDevice> devices)
        {
            var gone = Devices.RemoveAll(d => devices.All(dd => dd.DeviceKey != d.DeviceKey));

            var count = 0;
            foreach (var device in devices)
            {
                if (Devices.FirstOrDefault(d => d.DeviceKey == device.DeviceKey) == null)
                {
                    Devices.Add(device);
                    count++;
                }
            }

            if (gone > 0 || count > 0)
            {
                OnDevicesChanged.Invoke();
            }

            return UniTask.CompletedTask;
        }

        protected JuceDeviceManager(AudioVideoManager context) : base(context.Context)
        {
            this.AudioVideo = context;
        }
    }

    public class JuceException : Exception
    {
        public JuceException(string message) : base(message)
        {
        }
    }
}
