/*
 * Base for MIDI devices, holding a name, numeric id, availability state and an optional
 * disambiguator used to build a device key.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Recording;

namespace Audio.Midi
{
    public abstract class UnityMidiDevice : TransientObject
    {
        private readonly int _disambiguator;

        public string DeviceName { get; }

        public int DeviceId { get; protected set; }

        public DeviceState DeviceState { get; set; }

        /// <summary>
        /// Zero means no disambiguator, so this yields null rather than the string "0".
        /// </summary>
        protected string Disambiguator
            => _disambiguator == 0 ? null : _disambiguator.ToString();

        /// <summary>
        /// Key identifying this device, built from its name and disambiguator
        /// (no disambiguator when it is zero).
        /// </summary>
        public string DeviceKey => GetDeviceKey(DeviceName, _disambiguator);

        /// <summary>
        /// Applies the same zero-to-null rule as Disambiguator, so disambig 2 passes "2" and
        /// disambig 0 passes null.
        /// </summary>
        public static string GetDeviceKey(string deviceName, int disambig)
            => InstrumentRegistration.GetDeviceKey(
                deviceName, disambig == 0 ? null : disambig.ToString());

        protected UnityMidiDevice(IZContext context, string name, int deviceId, int disambiguator)
            : base(context)
        {
            DeviceName = name;
            DeviceId = deviceId;
            // A negative id marks the device unavailable from the start; zero or above counts as
            // available.
            DeviceState = deviceId < 0 ? DeviceState.Unavailable : DeviceState.Available;
            _disambiguator = disambiguator;
        }

        public override string ToString()
            => $"<MIDI {DeviceName}#{DeviceId} ({DeviceState}) />";
    }
}
